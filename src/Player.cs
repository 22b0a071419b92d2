/*
 * Saves and restores this object's position through SaveSystem.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public void SavePlayer()
    {
        SaveSystem.SavePlayer(this);
    }

    public void LoadPlayer()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        // No file, no array or fewer than three values leaves the position unchanged.
        if (data == null || data.position == null || data.position.Length < 3)
        {
            return;
        }
        
        Vector3 position;
        position.x = data.position[0];
        position.y = data.position[1];
        position.z = data.position[2];
        transform.position = position;
    }
}
