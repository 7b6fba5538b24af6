using UnityEngine;

public class SetValoare : MonoBehaviour
{
    public string Nume;
    public float Numar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Switch()
    {
        // Nume and Numar are set per button, so one component serves any preference key.
        PlayerPrefs.SetFloat(Nume, Numar);
    }
}
