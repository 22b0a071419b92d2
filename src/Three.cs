/*
 * Toggles between green and red on each interaction and, after every toggle, calls inter if both
 * partner pieces are on.
 */
using UnityEngine;

public class Three : Interaction
{
    public Three other1;
    public Three other2;
    public Material red;
    public Material green;
    public Interaction inter;
    private Renderer rend;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    public override void interact(GameObject other)
    {
        base.interact(other);
        if (interac)
        {
            rend.material = green;
        }
        else
        {
            rend.material = red;
        }

        // Reading the partners' protected flag is allowed because they share this class.
        if (other1.interac && other2.interac)
        {
            inter.interact(other);
        }
    }
}
