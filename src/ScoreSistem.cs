/*
 * Scores rallies from what the ball last touched. Caz records that contact: 1 or 2 from collisions
 * with M1 or M2, 3 or 4 from passing triggers J1 or J2, which also turn gravity on. When the ball
 * then enters an ending trigger, the PlayerPrefs key named by Score1 or Score2 gains a point, and
 * the ball is stopped at the origin with gravity off and Buton shown for the next serve.
 */
using UnityEngine;

public class ScoreSistem : MonoBehaviour
{
    /// <summary>
    /// 0 means no contact since the last reset; every scoring branch sets it back to 0.
    /// </summary>
    public float Caz;
    public string Score1;
    public string Score2;
    public GameObject Buton;
    public AudioSource Ad;
    public GameObject Me;
    public Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "M1")
        {
            Caz = 1;
        }
        if (collision.gameObject.tag == "M2")
        {
            Caz = 2;
        }
        // Plays for every collision, whatever its tag.
        Ad.Play();
    }
    public void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "J1")
        {
            Caz = 3;
            rb.useGravity = true;
        }
        if (collision.gameObject.tag == "J2")
        {
            Caz = 4;
            rb.useGravity = true;
        }
        // Out gives Score1 for Caz 1 or 3 and Score2 for Caz 2 or 4. Each branch resets Caz to 0,
        // so at most one of the following scoring branches fires per call.
        if(collision.gameObject.tag == "Out" && Caz == 1)
        {
            PlayerPrefs.SetFloat(Score1, PlayerPrefs.GetFloat(Score1) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        if (collision.gameObject.tag == "Out" && Caz == 2)
        {
            PlayerPrefs.SetFloat(Score2, PlayerPrefs.GetFloat(Score2) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        if (collision.gameObject.tag == "Out" && Caz == 3)
        {
            PlayerPrefs.SetFloat(Score1, PlayerPrefs.GetFloat(Score1) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        if (collision.gameObject.tag == "Out" && Caz == 4)
        {
            PlayerPrefs.SetFloat(Score2, PlayerPrefs.GetFloat(Score2) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        // Runs after the scoring branches, which matters: it also zeroes Caz, so if it came first
        // no Out point would be counted. With Caz 0 it only resets the ball.
        if (collision.gameObject.tag == "Out" )
        {
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }

        // F only scores after a J1 or J2 pass; with Caz 1 or 2 the ball is left in play.
        if (collision.gameObject.tag == "F" && Caz == 3)
        {
            PlayerPrefs.SetFloat(Score1, PlayerPrefs.GetFloat(Score1) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        if (collision.gameObject.tag == "F" && Caz == 4)
        {
            PlayerPrefs.SetFloat(Score2, PlayerPrefs.GetFloat(Score2) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        // Trigger contacts with M1 and M2 score either way: M1 after J1 goes to Score2 but M1
        // after an M1 collision goes to Score1, and M2 mirrors this.
        if (collision.gameObject.tag == "M1" && Caz == 3)
        {
            PlayerPrefs.SetFloat(Score2, PlayerPrefs.GetFloat(Score2) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        if (collision.gameObject.tag == "M1" && Caz == 1)
        {
            PlayerPrefs.SetFloat(Score1, PlayerPrefs.GetFloat(Score1) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        if (collision.gameObject.tag == "M2" && Caz == 2)
        {
            PlayerPrefs.SetFloat(Score2, PlayerPrefs.GetFloat(Score2) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
        if (collision.gameObject.tag == "M2" && Caz == 4)
        {
            PlayerPrefs.SetFloat(Score1, PlayerPrefs.GetFloat(Score1) + 1);
            Buton.SetActive(true);
            rb.velocity = Vector3.zero;
            this.gameObject.transform.position = Vector3.zero;
            Caz = 0;
            rb.useGravity = false;
        }
    }

}
