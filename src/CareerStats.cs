using UnityEngine;
using TMPro;

public class CareerStats : MonoBehaviour
{
    public TMP_Text T1;
    public TMP_Text T2;
    public TMP_Text T3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Values are read again every frame, so changes to these preference keys show without
        // reloading the scene.
        T1.text = "Matches played: " + PlayerPrefs.GetFloat("Mat");
        // The "Win" key is shown under the Loses label, and "Los" under Wins.
        T2.text = "Loses: " + PlayerPrefs.GetFloat("Win");
        T3.text = "Wins: " + PlayerPrefs.GetFloat("Los");
    }
}
