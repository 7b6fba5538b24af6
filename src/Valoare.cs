using UnityEngine;

public class Valoare : MonoBehaviour
{
    public string Nume;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // With S4 unlocked the value cycles through 1 to 5, otherwise 1 to 4.
        if(PlayerPrefs.GetFloat("S4") == 1f)
        {
            if (PlayerPrefs.GetFloat(Nume) >= 6f)
            {
                // Wraps past the top, e.g. 5 plus one while unlocked becomes 1.
                PlayerPrefs.SetFloat(Nume, 1);
            }
            if (PlayerPrefs.GetFloat(Nume) <= 0f)
            {
                PlayerPrefs.SetFloat(Nume, 5);
            }
        }
        else
        {
            if (PlayerPrefs.GetFloat(Nume) >= 5f)
            {
                PlayerPrefs.SetFloat(Nume, 1);
            }
            if (PlayerPrefs.GetFloat(Nume) <= 0f)
            {
                // Wraps below the bottom, e.g. 1 minus one while locked becomes 4.
                PlayerPrefs.SetFloat(Nume, 4);
            }
        }
    }
    public void Switch()
    {
        // Range limits are applied by Update on the next frame, not here.
        PlayerPrefs.SetFloat(Nume, PlayerPrefs.GetFloat(Nume) + 1);
    }
    public void Switch1()
    {
        PlayerPrefs.SetFloat(Nume, PlayerPrefs.GetFloat(Nume) - 1);
    }
}
