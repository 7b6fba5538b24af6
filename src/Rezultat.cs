/*
 * While "S4" is 1 this shows G1, and a click on this object then stores 5 in both "Pal" and "Bal".
 */
using UnityEngine;

public class Rezultat : MonoBehaviour
{
    public GameObject G1;
    public GameObject Buton;
    void Start()
    {
        
    }

    void Update()
    {
        if (PlayerPrefs.GetFloat("S4") == 1f)
        {
            G1.SetActive(true);
        }
    }
    public void OnMouseDown()
    {
        if (PlayerPrefs.GetFloat("S4") == 1f)
        {
            PlayerPrefs.SetFloat("Pal", 5f);
            PlayerPrefs.SetFloat("Bal", 5f);
        }
    }
}
