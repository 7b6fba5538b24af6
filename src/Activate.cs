using UnityEngine;

public class Activate : MonoBehaviour
{
    public GameObject G1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Forces G1 back on every frame.
        G1.SetActive(true);
    }
}
