using UnityEngine;

public class DefaultOp : MonoBehaviour
{
    public string OP;
    public float Num;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Raises the stored value to at least Num every frame, so a lower saved value never
        // persists while this object is active.
        if (PlayerPrefs.GetFloat(OP) < Num)
        {
            PlayerPrefs.SetFloat(OP, Num);
        }
    }
}
