/*
 * Once interac turns true, removes before, shows after and then removes this component so the swap
 * happens only once.
 */
using UnityEngine;

public class LeverlessLever : Interaction
{
    public GameObject before;
    public GameObject after;

    // Update is called once per frame
    void Update()
    {
        if (interac)
        {
            Destroy(before);
            after.SetActive(true);

            Destroy(GetComponent<LeverlessLever>());
        }
    }
}
