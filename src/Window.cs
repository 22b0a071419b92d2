/*
 * Moves the interacting object to the outLoc position, as Vent does.
 */
using UnityEngine;

public class Window : Interaction
{
    public GameObject outLoc;

    public override void interact(GameObject other)
    {
        other.transform.position = outLoc.transform.position;
    }
}
