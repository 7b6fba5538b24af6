using UnityEngine;

public class ButtonActions : MonoBehaviour
{
    public string Nume;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads the scene named by Nume, which must match a scene included in the build.
    /// </summary>
    public void Schimba()
    {
        Application.LoadLevel(Nume);
    }

    public void Iesi()
    {
        Application.Quit();
    }
}
