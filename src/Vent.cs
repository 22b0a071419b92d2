/*
 * Moves the interacting object to the outLoc position.
 */
using UnityEngine;

public class Vent : Interaction
{
    public GameObject outLoc;

    public override void interact(GameObject other)
    {
        other.transform.position = outLoc.transform.position;
    }
}
