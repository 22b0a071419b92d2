/*
 * Lets the player push this chair or the ghost ride it, with each interaction toggling between
 * taking and releasing it. A taking player is hidden, moves at half speed and carries the chair
 * parented to its model; a taking ghost is hidden and steers the chair with input while pinned to
 * it. Releasing reparents the chair to root, restores physics and the collider, and undoes the
 * hiding and speed change.
 */
using UnityEngine;

public class WheelChair : Interaction
{
    public float speed = 3f;
    private Rigidbody body;
    private Vector3 vel = new Vector3(0, 0, 0);
    private Transform lastPar;
    public notPbutKP npbkp;
    public BoxCollider bc;
    public GameObject root;
    private GameObject ghost;
    private bool ghostDriving;
    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if(ghostDriving)
        {
            vel.z = Input.GetAxis("Horizontal");
            vel.x = -1 * Input.GetAxis("Vertical");
        }
    }

    public override void interact(GameObject other)
    {
        interac = !interac;
        // Flipped on every call, when taking and releasing alike.
        npbkp.ready = !npbkp.ready;
        
        if (interac)
        {
            if (other.CompareTag("Player"))
            {
                other.gameObject.GetComponent<PlayerController>().hidden = true;
                // Halving here and doubling on release returns speed to its value: 6 becomes 3 and
                // then 6 again.
                other.gameObject.GetComponent<PlayerController>().speed /= 2;
                // Kinematic and with its collider off while parented, so physics neither moves the
                // chair nor makes it collide with its carrier.
                body.isKinematic = true;
                lastPar = transform.parent;
                transform.parent = other.gameObject.GetComponent<PlayerController>().model.transform;
                bc.enabled = false;
                // Half a unit ahead of the model at the chair's own height: a model at (2, 0, 5)
                // facing +x gives (2.5, y, 5).
                Vector3 pos = new Vector3(other.gameObject.GetComponent<PlayerController>().model.transform.position.x + (other.gameObject.GetComponent<PlayerController>().model.transform.forward / 2).x,
                    transform.position.y,
                    other.gameObject.GetComponent<PlayerController>().model.transform.position.z + (other.gameObject.GetComponent<PlayerController>().model.transform.forward / 2).z);
                transform.position = pos;
                transform.LookAt(other.gameObject.GetComponent<PlayerController>().model.transform.position +
                                 other.gameObject.GetComponent<PlayerController>().model.transform.forward * 100);
            }
            if (other.CompareTag("Ghost"))
            {
                other.gameObject.GetComponent<GhostController>().hidden = true;
                bc.enabled = false;
                ghostDriving = true;
                ghost = other.gameObject;
            }
        }
        else
        {
            transform.parent = root.transform;
            body.isKinematic = false;
            if (other.CompareTag("Player"))
            {
                other.gameObject.GetComponent<PlayerController>().hidden = false;
                other.gameObject.GetComponent<PlayerController>().speed *= 2;
            }

            if (other.CompareTag("Ghost"))
            {
                other.gameObject.GetComponent<GhostController>().hidden = false;
                ghostDriving = false;
            }

            bc.enabled = true;
        }
    }

    private void FixedUpdate()
    {
        if (ghostDriving)
        {
            body.MovePosition(body.position + vel * speed * Time.deltaTime);
            transform.LookAt(transform.position + vel);
            // Keeps the ghost on the chair each physics step.
            ghost.transform.position = transform.position;
        }
    }
}
