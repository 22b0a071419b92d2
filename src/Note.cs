/*
 * Adds nothing, so interacting with it only flips the inherited interac flag.
 */
using UnityEngine;

public class Note : Interaction
{
}
