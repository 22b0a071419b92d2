// Plain stand-in for part of Unity's engine: UI widgets and scene loading, with no screen and no
// scene files.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Dropdown : Behaviour
    {
        public List<string> options = new List<string>();
        public int value;

        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> options) => this.options.AddRange(options);

        public void RefreshShownValue()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// There are no scene files: the scene asked for is printed and kept in lastLoaded.
    /// </summary>
    public static class SceneManager
    {
        public static string lastLoaded;

        public static void LoadScene(string sceneName)
        {
            lastLoaded = sceneName;
            Debug.Log("[scene] " + sceneName);
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());
    }
}
