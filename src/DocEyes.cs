/*
 * Casts an eight-unit ray forward every frame and, if it hits a player or ghost that is not
 * hidden, calls die on that player or on the ghost's player.
 */
using UnityEngine;

public class DocEyes : MonoBehaviour
{
    private LayerMask mask;

    // Start is called before the first frame update
    void Start()
    {
        // All layers except Glass, so the ray sees through glass objects.
        mask = ~(1 << LayerMask.NameToLayer("Glass"));
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        bool cast = Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward),
            out hit, 8,
            mask);
        if (cast)
        {
            // Drawn only in the Scene view: green up to the hit, white when nothing is hit.
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance,
                Color.green);
            GameObject col = hit.collider.gameObject;
            if (col.CompareTag("Player"))
            {
                if (!col.GetComponent<PlayerController>().hidden) col.GetComponent<PlayerController>().die();
            }
            else if (col.CompareTag("Ghost"))
            {
                if (!col.GetComponent<GhostController>().hidden) col.GetComponent<GhostController>().pc.die();
            }
        }
        else
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 1000, Color.white);
        }
    }
}
