using UnityEngine;

public class SEcret1 : MonoBehaviour
{
    public float Numar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts clicks across frames; it resets only when the object is reloaded.
        if(Input.GetButtonDown("Fire1"))
        {
            Numar++;
        }
        // Writes the flag each frame once 30 clicks are reached.
        if(Numar >= 30f)
        {
            PlayerPrefs.SetFloat("S1", 1f);
        }
    }
}
