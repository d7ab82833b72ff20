/*
 * Moves an opponent car forward, speeding it up each frame toward its own random top speed, and
 * shifts it sideways using four raycasts. Two forward rays from either side of the car set on, and
 * a left and a right ray set soll and sagg. These flags pick a sideways move of 10 units per
 * second, and x is then clamped to the range -6 to 6.
 */
using UnityEngine;

public class rakipgidis : MonoBehaviour {
    private int range;
    public float speed;
    public float maxspeed;
    private bool isThereAnyThing;
    public GameObject target;
    private float rotationSpeed;
    public bool on, sagg, soll;
    RaycastHit hit;
    RaycastHit hit2;
    RaycastHit sag;
    RaycastHit sol;
    float hitDistance;
    void Start () {
        range = 80;
        speed = 0;
        // Each instance picks its own top speed, from 26 up to 33.
        maxspeed = Random.Range(26f,33f);
        rotationSpeed = 5.0f;
	}

    void FixedUpdate()
    {
        if (target == null)
        {
            target = GameObject.FindWithTag("Player");
        }
    }
	
    void Update () {
        // Speed grows by 0.2 per frame, not per second, so it ramps faster at higher frame rates.
        // At 60 fps a cap of 30 is reached after 150 frames, about 2.5 seconds.
        speed += 0.2f;
            if(speed > maxspeed)
            {
            speed = maxspeed;
            }
        transform.Translate(0, 0, Time.deltaTime *speed);

        if (Physics.Raycast(transform.position + Vector3.up *0.75f + Vector3.left*0.65f, Vector3.forward*5, out hit,100f))
        {
            hitDistance = hit.distance;
            on = true;
        }
        else
        {
            on = false;
        }
        // This ray can only set on and never clears it, so on stays true if either forward ray
        // hits.
        if (Physics.Raycast(transform.position + Vector3.up * 0.75f +Vector3.right * 0.65f, Vector3.forward * 5, out hit2, 100f))
        {
            hitDistance = hit2.distance;
            on = true;
        }
        
        if (Physics.Raycast(transform.position + Vector3.up *0.75f, Vector3.left*2, out sol))
        {
            hitDistance = sol.distance;
            soll = true;
        }
        else
        {
            soll = false;
        }
        if (Physics.Raycast(transform.position + Vector3.up * 0.75f, Vector3.right * 2, out sag))
        {
            hitDistance = sag.distance;
            sagg = true;
        }
        else
        {
            sagg = false;
        }

        if (!(transform.position.x > -7 && transform.position.x > 7))
        {
        if (on && soll)
        {
            transform.Translate(Vector3.right * Time.deltaTime *10);
        }
        if (on && sagg)
        {
            transform.Translate(Vector3.left * Time.deltaTime * 10);
        }
        // When something is ahead and both sides are clear, the car drifts toward x = 0, but only
        // while it is within 7 units of the centre.
        if(on == true && sagg == false && soll == false)
        {
            if (transform.position.x >0)
            {
                if (transform.position.x <7)
                {
                    transform.Translate(Vector3.left * Time.deltaTime * 10);
                }
            }
            if(transform.position.x < 0)
            {
                if(transform.position.x > -7)
                {
                    transform.Translate(Vector3.right * Time.deltaTime * 10);
                }
            }
        }
        }
        // This clamp runs after every move in the frame, so x = 6.3 is set back to 6.
        if (transform.position.x >= 6)
        {
            transform.position = new Vector3(6, transform.position.y, transform.position.z);
        }
        if (transform.position.x <= -6)
        {
            transform.position = new Vector3(-6, transform.position.y, transform.position.z);
        }
    }
}
