/*
 * When the player, or the ghost if Gcolect is set, touches this key, it unlocks its Interactable
 * and removes itself.
 */
using UnityEngine;

public class Key : MonoBehaviour
{
    public Interactable unlocks;
    public bool Gcolect;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") || (Gcolect && other.CompareTag("Ghost")))
        {
            unlocks.locked = false;
            Destroy(this.gameObject);
        }
    }
}
