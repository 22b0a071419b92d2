/*
 * Swings the object one degree about its local z axis per physics step while open, up to distance
 * degrees, and back one degree per step while closed; with distance 90, opening takes 90 steps.
 */
using UnityEngine;

public class openDoor : Interaction
{
    public float distance = 1;

    private float cd = 0;

    private void FixedUpdate()
    {
        if (interac)
        {
            if (cd < distance)
            {
                transform.Rotate(new Vector3(0f, 0f, 1f));
                cd++;
            }
        }
        else
        {
            if (cd > 0)
            {
                transform.Rotate(new Vector3(0f, 0f, -1f));
                cd--;
            }
        }
    }
}
