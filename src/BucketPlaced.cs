/*
 * Shows a bucket spot in three looks by setting the material on all child renderers: none at
 * start, held once the pickup calls Held, and placed after an interaction, which also enables the
 * collider and unlocks the window.
 */
using UnityEngine;

public class BucketPlaced : Interaction
{
    public Material none;
    public Material held;
    public Material placed;
    public Interactable window;
    Renderer[] renderers;
    BoxCollider collider;

    // Start is called before the first frame update
    void Start()
    {
        collider = GetComponent<BoxCollider>();
        renderers = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].material = none;
        }
    }

    public void Held()
    {
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].material = held;
        }

        // Unlocks this object's Interactable so the bucket can now be placed; Start must already
        // have filled renderers.
        GetComponent<Interactable>().locked = false;
    }

    public override void interact(GameObject other)
    {
        interac = !interac;
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].material = placed;
        }

        collider.enabled = true;
        window.locked = false;
    }
}
