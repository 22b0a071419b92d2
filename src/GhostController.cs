/*
 * Flies the ghost from input while it is not possessing anything and turns its model to face
 * horizontal movement. Pressing F within half a unit of the body returns control to it.
 */
using UnityEngine;

public class GhostController : MonoBehaviour
{
    public PlayerController pc;
    public Rigidbody body;
    public float speed = 6;
    private Vector3 vel = new Vector3(0, 0, 0);
    private Vector3 faceDir = new Vector3(0, 0, 0);

    private bool isPlayer = false;

    public bool possessing = false;
    public bool hidden = false;
    public GameObject model;

    // Update is called once per frame
    void Update()
    {
        vel.z = Input.GetAxis("Horizontal");
        vel.y = Input.GetAxis("Up/Down");
        vel.x = -1 * Input.GetAxis("Vertical");
        if (!possessing)
        {
            // Normalized, so any nonzero input gives full speed: input of 0.3 on one axis still
            // moves at 6.
            body.velocity = vel.normalized * speed;
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            if ((pc.transform.position - transform.position).magnitude < 0.5f)
            {
                pc.exitGhost();
            }
        }
    }

    void FixedUpdate()
    {
        if (possessing) return;
        if (vel != Vector3.zero)
        {
            faceDir.x = vel.x;
            faceDir.z = vel.z;
            // Only x and z are copied, so the model turns but never tilts up or down.
            model.transform.LookAt(model.transform.position + faceDir);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            isPlayer = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            isPlayer = false;
        }
    }


    public void posses()
    {
        // Kinematic so physics stops moving it while its model is hidden inside the possessed
        // object.
        GetComponent<Rigidbody>().isKinematic = true;
        model.SetActive(false);
    }

    public void unPosses()
    {
        GetComponent<Rigidbody>().isKinematic = false;
        model.SetActive(true);
    }
}
