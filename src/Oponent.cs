/*
 * Moves the opponent paddle along x toward the ball each frame at the stored "spd" speed, returns
 * the ball toward Oponent1 on contact, and has its own serve with the same 20-frame re-arm counter
 * as the player paddle.
 */
using UnityEngine;

public class Oponent : MonoBehaviour
{
    public Transform Ball;
    public float speed;
    private Vector3 targetPoz;
    public Transform Oponent1;
    public float position;
    public float force;
    public float Offset;
    public float offsetValue;
    public float UpForce;
    public Transform punct;
    public bool Daca;
    public float Daca1;
    public GameObject Buton;
    public AudioSource Ad;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Move runs before speed is read, so it uses the previous frame's speed; on the first
        // frame targetPoz is still zero, so y and z also head toward zero.
        Move();
        targetPoz = this.transform.position;
        if (Daca1 >= 20f)
        {
            // Undoes the backward step that Serve made.
            transform.Translate(Vector3.forward * speed);
            Daca = true;
            Daca1 = 0;
        }
        if (!Daca)
        {
            Daca1++;
        }
        speed = PlayerPrefs.GetFloat("spd");
    }
    public void Move()
    {
        // Only x follows the ball; y and z stay at the paddle's position from the previous Update.
        targetPoz.x = Ball.position.x;
        this.transform.position = Vector3.MoveTowards(this.transform.position, targetPoz, speed * Time.deltaTime);
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            Offset = Random.Range(offsetValue, -offsetValue);
            Ad.Play();
            Vector3 direction = Oponent1.position - this.transform.position;
            other.GetComponent<Rigidbody>().velocity = direction.normalized * force + new Vector3(Offset, UpForce, 0);
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "BLK")
        {
            transform.position = this.transform.position;
        }
    }

    public void Serve()
    {
        if (Daca == true)
        {
            Ball.position = punct.position;
            Buton.SetActive(false);
            Daca1 = 1;
            Daca = false;
            transform.Translate(Vector3.forward * -speed);
        }
    }
}
