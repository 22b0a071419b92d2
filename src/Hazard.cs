using UnityEngine;

/// <summary>
/// Trigger volume that sends the player, in body or ghost form, back to the checkpoint.
/// </summary>
public class Hazard : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerController>().die();
        }
        if (other.CompareTag("Ghost"))
        {
            // Touching a hazard as a ghost kills the body.
            other.GetComponent<GhostController>().pc.die();
        }
    }
}
