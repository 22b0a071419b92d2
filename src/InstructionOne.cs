/*
 * Shows an instruction panel while the player is within INDistance of objectUI and hides it
 * otherwise or once time runs out.
 */
using UnityEngine;

public class InstructionOne : MonoBehaviour
{
    public GameObject gameInstruction;
    public GameObject player;
    public GameObject objectUI;

    public double INDistance = 2;
    public float distance;
    public float time = 10f;

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(player.transform.position, objectUI.transform.position);
        if (distance < INDistance)
        {
            // Counts down only while in range and never resets, so the limit covers all time spent
            // nearby.
            time -= Time.deltaTime;
            gameInstruction.SetActive(true);
            if (time <= 0f)
            {
                gameInstruction.SetActive(false);
            }
        }
        else
        {
            gameInstruction.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            gameInstruction.SetActive(false);
        }
    }
}
