using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    public GameObject pauseMenu;
    public bool isPaused;

    public GameObject instructionPnael;
    public bool isInstruction;

    public GameObject insturction;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPaused)
            {
                ResumeGame();
            }
            else
            {
                isPaused = true;
                pauseMenu.SetActive(true);
                Time.timeScale = 0;
            }
        }

        //Instructions
        if (Input.GetKeyDown(KeyCode.I))
        {
            if (isInstruction)
            {
                // Also closes the pause menu and unpauses if both were open.
                ResumeGame();
            }
            else
            {
                // insturction is hidden and is not shown again by this script.
                insturction.SetActive(false);
                instructionPnael.SetActive(true);
                isInstruction = true;
            }
        }
    }

    public void ResumeGame()
    {
        isPaused = false;
        isInstruction = false;

        pauseMenu.SetActive(false);
        instructionPnael.SetActive(false);

        Time.timeScale = 1;
    }

    public void ReturnToMain()
    {
        // Time scale carries over to the next scene, so it is reset before the menu loads.
        Time.timeScale = 1;
        SceneManager.LoadScene("Spectre_Menu");
    }
}
