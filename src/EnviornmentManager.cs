/*
 * Makes walls tagged GhostThrough half transparent while the player is in ghost form and opaque
 * again afterwards, keeping each wall's colour and changing only alpha.
 */
using UnityEngine;

public class EnviornmentManager : MonoBehaviour
{
    private GameObject[] walls;

    void Start()
    {
        // Collected once, so walls created later are not affected.
        walls = GameObject.FindGameObjectsWithTag("GhostThrough");
    }

    public void enterGhostMode()
    {
        for (int i = 0; i < walls.Length; i++)
        {
            Color curr = walls[i].GetComponent<Renderer>().material.color;
            walls[i].GetComponent<Renderer>().material.color = new Color(curr.r, curr.g, curr.b, 0.5f);
        }
    }

    public void exitGhostMode()
    {
        for (int i = 0; i < walls.Length; i++)
        {
            Color curr = walls[i].GetComponent<Renderer>().material.color;
            walls[i].GetComponent<Renderer>().material.color = new Color(curr.r, curr.g, curr.b, 1f);
        }
    }
}
