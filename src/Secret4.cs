using UnityEngine;

public class Secret4 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnMouseDown()
    {
        // Each combination of C1, C2, C3 unlocks its own flag; other values do nothing.
        if(PlayerPrefs.GetFloat("C1") == 2f && PlayerPrefs.GetFloat("C2") == 1f && PlayerPrefs.GetFloat("C3") == 3f)
        {
            PlayerPrefs.SetFloat("S4", 1f);
        }
        if (PlayerPrefs.GetFloat("C1") == 4f && PlayerPrefs.GetFloat("C2") == 2f && PlayerPrefs.GetFloat("C3") == 1f)
        {
            PlayerPrefs.SetFloat("SS1", 1f);
        }
    }
}
