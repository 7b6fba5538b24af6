/*
 * Each frame shows exactly one of three objects, picked by whether the stored "spd" value is 6.5,
 * 8 or 9.5.
 */
using UnityEngine;

public class DifficultyText : MonoBehaviour
{
    public GameObject O1;
    public GameObject O2;
    public GameObject O3;
    
    void Start()
    {
        
    }

    void Update()
    {
        // Exact float compares hold because these values are exactly representable in float; any
        // other value leaves all three objects as they were.
        if(PlayerPrefs.GetFloat("spd") == 6.5f)
        {
            O1.SetActive(true);
            O2.SetActive(false);
            O3.SetActive(false);
        }
        if (PlayerPrefs.GetFloat("spd") == 8f)
        {
            O1.SetActive(false);
            O2.SetActive(true);
            O3.SetActive(false);
        }
        if (PlayerPrefs.GetFloat("spd") == 9.5f)
        {
            O1.SetActive(false);
            O2.SetActive(false);
            O3.SetActive(true);
        }
    }
}
