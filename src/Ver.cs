using UnityEngine;

public class Ver : MonoBehaviour
{
    public float Ver1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the stored value every frame for other components to read.
        Ver1 = PlayerPrefs.GetFloat("Pal");
    }
}
