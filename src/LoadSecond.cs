using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// After `time` seconds of scaled time, loads level one.
/// </summary>
public class LoadSecond : MonoBehaviour
{
    public float time = 10f;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0f)
        {
            SceneManager.LoadScene("Spectre_New_Level1");
        }
    }
}
