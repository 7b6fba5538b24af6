/*
 * Drives the player paddle: UI calls to Left and Right shift it in fixed steps and set a short
 * spin effect, Serve puts the ball at the serve point, and the trigger handler sends a touched
 * ball toward the opponent. Update runs two frame counters, one re-arming Serve and one expiring
 * the spin.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    public float speed;
    public Transform Oponent;
    public float force;
    public bool Daca;
    public float Daca1;
    public float Offset;
    public float offsetValue;
    public float UpForce;
    public AudioSource Ad;
    public Transform Ball;
    public Transform punct;
    public GameObject Buton;
    public float Misca;
    public float seteazaMisca;
    public float Effect;
    public float EFFECTNUM;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Serve sets Daca1 to 1, so Serve is allowed again after about 20 frames.
        if (Daca1 >= 20f)
        {
            Daca = true;
            Daca1 = 0;
        }
        if (!Daca)
        {
            Daca1++;
        }
        // Effect stays nonzero for about 100 frames after the last step, then returns to 0.
        if(Effect == 1)
        {
            EFFECTNUM++;
        }
        if(EFFECTNUM >= 100f)
        {
            Effect = 0;
            EFFECTNUM = 0;
        }
        if (Effect == -1f)
        {
            EFFECTNUM++;
        }
    }
    public void Left()
    {
        // The bound is checked before stepping, so with Misca 2 the count can reach -3; Right
        // mirrors this up to 3.
        if (seteazaMisca >= -Misca)
        {
            transform.Translate(Vector3.right * -speed);
            seteazaMisca--;
            Effect = -1f;
        }
    }
    public void Right()
    {
        if (seteazaMisca <= Misca)
        {
            transform.Translate(Vector3.right * speed);
            seteazaMisca++;
            Effect = 1f;
        }
    }
    public void Serve()
    {
        if (Daca == true)
        {
        Ball.position = punct.position;
        transform.rotation = Quaternion.identity;
        Buton.SetActive(false);
        Daca1 = 1;
        Daca = false;
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            Ad.Play();
            // Moving right curves the return to the negative side and moving left to the positive
            // side; with no recent move the offset is random within offsetValue either way.
            if(Effect == 1f)
            {
                Offset = Random.Range(-2, -7);
            }
            else if (Effect == -1)
            {
                Offset = Random.Range(2, 7);
            }
            else
            {
                Offset = Random.Range(offsetValue, -offsetValue);
            }
        Vector3 direction = Oponent.position - this.transform.position;
        other.GetComponent<Rigidbody>().velocity = direction.normalized * force + new Vector3(Offset, UpForce, 0);
        }
    }
}
