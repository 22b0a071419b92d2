/*
 * While interac is on, lowers the object a quarter unit per physics step as long as cd is above
 * distance; while off, raises it back until cd returns to 0.
 */
using UnityEngine;

public class raiseGate : Interaction
{
    public float distance = 1;

    public float cd = 0;

    private void FixedUpdate()
    {
        if (interac)
        {
            // Moves only when distance is below zero: distance -2 gives 8 steps, 2 units down.
            if (cd > distance)
            {
                Debug.Log("door up, " + interac);
                transform.SetPositionAndRotation(
                    new Vector3(transform.position.x, transform.position.y - 0.25f, transform.position.z),
                    transform.rotation);
                cd -= 0.25f;
            }
        }
        else
        {
            if (cd < 0)
            {
                transform.SetPositionAndRotation(
                    new Vector3(transform.position.x, transform.position.y + 0.25f, transform.position.z),
                    transform.rotation);
                cd += 0.25f;
            }
        }
    }
}
