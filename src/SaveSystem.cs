/*
 * Writes the player's save data as JSON to player.fun in the persistent data folder, replacing any
 * earlier file, and reads it back.
 */
using UnityEngine;
using System.IO;

public static class SaveSystem
{
    public static void SavePlayer(Player player)
    {
        string path = Application.persistentDataPath + "/player.fun";

        PlayerData data = new PlayerData(player);
        File.WriteAllText(path, JsonUtility.ToJson(data));
    }

    public static PlayerData LoadPlayer()
    {
        string path = Application.persistentDataPath + "/player.fun";
        if (File.Exists(path))
        {
            return JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));
        }
        else
        {
            Debug.LogError("Save file not found in" + path);
            // Callers must handle null when no save exists.
            return null;
        }
    }
}
