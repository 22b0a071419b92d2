/*
 * Counts rigidbodies, other than the ghost, standing on this trigger and calls the linked
 * Interaction when the count goes from zero to one and from one back to zero.
 */
using UnityEngine;

public class PressurePlate : MonoBehaviour
{
    private int onPlate = 0;

    public Interaction interact;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GetComponent<Rigidbody>() != null && !other.CompareTag("Ghost"))
        {
            onPlate++;
            
            // A second object adds to the count without a call.
            if (onPlate == 1)
            {
                interact.interact(other.gameObject);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.GetComponent<Rigidbody>() != null && !other.CompareTag("Ghost"))
        {
            onPlate--;
             if (onPlate == 0)
             {
                interact.interact(other.gameObject);
             }
        }
    }
}
