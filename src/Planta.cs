using UnityEngine;

public class Planta : MonoBehaviour
{
    public GameObject G1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only a stored value of exactly 1 shows G1, and nothing here hides it again.
        if (PlayerPrefs.GetFloat("SS1") == 1f)
        {
            G1.SetActive(true);
        }
    }
}
