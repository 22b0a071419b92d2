/*
 * Tracks whether the player or the ghost is inside this trigger and, on E, either runs the linked
 * Interaction for the player or possesses and releases this object for the ghost. While locked,
 * Update does nothing and entries are ignored, but leaving still clears the reference and hides
 * the prompt. After an interaction the doi object is removed, and once unlocked, Z removes destory
 * wherever the player is.
 */
using UnityEngine;

public class Interactable : MonoBehaviour
{
    public bool locked = false;
    public bool gInteract = true;
    public bool hInteract = true;
    public Interaction interact;
    public bool instaInteract = false;
    /// <summary>
    /// True between the ghost's first E here and its second one.
    /// </summary>
    private bool possesed = false;
    private bool active = false;
    private PlayerController player;
    private GhostController ghost;
    public GameObject OpenPanel;
    public AudioClip triggerSound;
    private AudioSource Audio;
    public GameObject destory;
    public GameObject notes;
    public bool noteShow;

    public GameObject doi;
    public bool isANote;

    // Start is called before the first frame update
    void Start()
    {
        Audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!locked)
        {
            // Each E branch requires the other reference to be empty, so with both inside neither
            // runs.
            if (player != null && hInteract && Input.GetKeyDown(KeyCode.E) && ghost == null)
            {
                interact.interact(player.gameObject);
                DOI();
                if (triggerSound != null)
                {
                    Audio.PlayOneShot(triggerSound, 0.7F);
                }

                if (isANote)
                {
                    notes.SetActive(true);
                    noteShow = true;
                    if (noteShow)
                    {
                        OpenPanel.SetActive(false);
                        // Pauses the game while the note is open; Destruction sets the time scale
                        // back to 1.
                        Time.timeScale = 0f;
                    }
                }
            }

            if (ghost != null && gInteract && Input.GetKeyDown(KeyCode.E) && player == null)
            {
                posses();
                Audio.PlayOneShot(triggerSound, 0.7F);
            }

            if (Input.GetKeyDown(KeyCode.F) && player != null)
            {
                // F is also the key that returns the ghost to the body, so the ghost reference is
                // dropped here.
                ghost = null;
            }

            if (Input.GetKeyDown(KeyCode.Z))
            {
                Destruction();
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!locked)
        {
            if (hInteract && other.CompareTag("Player"))
            {
                player = other.GetComponent<PlayerController>();
                OpenPanel.SetActive(true);
            }

            if (gInteract && other.CompareTag("Ghost"))
            {
                ghost = other.GetComponent<GhostController>();
                OpenPanel.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player = null;
            OpenPanel.SetActive(false);
        }

        if (other.CompareTag("Ghost"))
        {
            ghost = null;
            OpenPanel.SetActive(false);
        }
    }

    public void posses()
    {
        // Possessing and releasing alternate: the first E hides the ghost inside this object and
        // interacts only if instaInteract is set, and the next E interacts and then releases.
        if (!possesed)
        {
            possesed = true;
            ghost.possessing = true;
            ghost.posses();
            if (instaInteract)
            {
                interact.interact(ghost.gameObject);
                DOI();
            }
        }
        else
        {
            interact.interact(ghost.gameObject);
            unPosses();
            DOI();
        }
    }

    public void unPosses()
    {
        ghost.possessing = false;
        possesed = false;
        ghost.unPosses();
    }

    void Destruction()
    {
        if (destory != null)
        {
            // Releases first so the ghost gets its model and physics back before this object goes.
            if (destory.Equals(this.gameObject) && possesed) unPosses();
            Destroy(destory);
            notes.SetActive(false);
            Time.timeScale = 1f;
        }
    }

    void DOI()
    {
        if (doi != null)
        {
            if (doi.Equals(this.gameObject))
            {
                if (possesed) unPosses();
                OpenPanel.SetActive(false);
            }
            Destroy(doi);
        }
    }
}
