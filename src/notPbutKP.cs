using UnityEngine;

/// <summary>
/// Flag that WheelChair flips on every use.
/// </summary>
public class notPbutKP : MonoBehaviour
{
    public bool ready;
}
