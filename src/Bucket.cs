/*
 * A player pickup: it marks the player as carrying a bucket, switches the linked BucketPlaced to
 * its held look and removes itself.
 */
using UnityEngine;

public class Bucket : Interaction
{
    public BucketPlaced buck;

    public override void interact(GameObject other)
    {
        interac = !interac;
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerController>().hasBuck = true;
            buck.Held();
            Destroy(this.gameObject);
        }
    }
}
