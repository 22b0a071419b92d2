/*
 * Save record holding x, y and z; constructing it also loads the first or second level scene when
 * the level is 1 or 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class PlayerData
{
    /// <summary>
    /// Private, so JsonUtility writes only position.
    /// </summary>
    private int levelCount;
    public float[] position;

    public PlayerData(Player player)
    {
        levelCount = Start.level;
        position = new float[3];
        position[0] = player.transform.position.x;
        position[1] = player.transform.position.y;
        position[2] = player.transform.position.z;

        if (levelCount == 1)
        {
            SceneManager.LoadScene("Spectre_New_Level1");
        }
        else if (levelCount == 2)
        {
            SceneManager.LoadScene("Spectre_New_Level2");
        }
    }
}
