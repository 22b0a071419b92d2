using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Invisible trigger that loads a scene by build index when the body enters.
/// </summary>
public class LevelSwap : MonoBehaviour
{
    public int levelNum;

    // Start is called before the first frame update
    void Start()
    {
        // The mesh is only for the editor view and is removed at runtime.
        Destroy(this.GetComponent<MeshRenderer>());
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            SceneManager.LoadScene(levelNum);
        }
    }
}
