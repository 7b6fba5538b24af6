using UnityEngine;

public class Scene : MonoBehaviour
{
    public string Nume;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Loads the scene on the first Update, so this object acts as an immediate redirect.
        Application.LoadLevel(Nume);
    }
}
