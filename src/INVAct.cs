using UnityEngine;

public class INVAct : MonoBehaviour
{
    public GameObject G1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so anything else that activates G1 is undone on the next frame.
        G1.SetActive(false);
    }
}
