using UnityEngine;

public class Secret2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void SCH()
    {
        // S2 is only granted once S1 has been earned.
        if(PlayerPrefs.GetFloat("S1") == 1f)
        {
            PlayerPrefs.SetFloat("S2", 1f);
        }
    }
}
