/*
 * Base behaviour whose interact call only flips interac, read or overridden by subclasses.
 */
using UnityEngine;

public class Interaction : MonoBehaviour
{
    protected bool interac = false;

    public virtual void interact(GameObject other)
    {
        interac = !interac;
    }
}
