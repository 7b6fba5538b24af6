/*
 * Shows the two match scores from "J1" and "J2" each frame, ends the match when either reaches 11
 * by showing Buton, hiding Buton1, setting the result text, zeroing both scores and raising the
 * career counters, and swaps S1 and S2 every five total points.
 */
using UnityEngine;
using TMPro;

public class ScoreText : MonoBehaviour
{
    public TMP_Text T1;
    public TMP_Text T2;
    public float T11;
    public float T22;
    public GameObject Buton;
    public GameObject Buton1;
    public TMP_Text WinLose;
    public GameObject S1;
    public GameObject S2;
    // Start is called before the first frame update
    void Start()
    {
        S1.SetActive(true);
        S2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        T1.text = "Opponents score: " + PlayerPrefs.GetFloat("J1");
        T2.text = "Your score: " + PlayerPrefs.GetFloat("J2");
        T11 = PlayerPrefs.GetFloat("J1");
        T22 = PlayerPrefs.GetFloat("J2");
        // The checks compare exact values and run every frame; T11 and T22 keep the pre-reset
        // values for the rest of this frame.
        if (T11 == 11f)
        {
            Buton.SetActive(true);
            Buton1.SetActive(false);
            WinLose.text = "Loser!";
            PlayerPrefs.SetFloat("J1", 0);
            PlayerPrefs.SetFloat("J2", 0);
            PlayerPrefs.SetFloat("Mat", PlayerPrefs.GetFloat("Mat") + 1);
            PlayerPrefs.SetFloat("Win", PlayerPrefs.GetFloat("Win") + 1);
        }
        // Not an else chain, so the last threshold passed wins: 7 plus 5 is 12, so S2 then S1 is
        // set, leaving S1 active; at 20 or more S1 stays active.
        if(T11 + T22 >= 5f)
        {
            S1.SetActive(false);
            S2.SetActive(true);
        }
        if (T11 + T22 >= 10f)
        {
            S1.SetActive(true);
            S2.SetActive(false);
        }
        if (T11 + T22 >= 15f)
        {
            S1.SetActive(false);
            S2.SetActive(true);
        }
        if (T11 + T22 >= 20f)
        {
            S1.SetActive(true);
            S2.SetActive(false);
        }
        if (T22 == 11f)
        {
            Buton.SetActive(true);
            Buton1.SetActive(false);
            WinLose.text = "Winner!";
            PlayerPrefs.SetFloat("J1", 0);
            PlayerPrefs.SetFloat("J2", 0);
            PlayerPrefs.SetFloat("Mat", PlayerPrefs.GetFloat("Mat") + 1);
            PlayerPrefs.SetFloat("Los", PlayerPrefs.GetFloat("Los") + 1);
        }
    }
}
