using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Body controller: walking, jumping, ghost switching, spirit energy, and death.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public GameObject checkpoint;
    public GameObject model;
    public float speed = 6;
    public float jumpForce = 6;
    public float maxGT = 40;
    public GameObject ghost;
    public Rigidbody body;
    public Vector3 vel = new Vector3(0, 0, 0);
    public EnviornmentManager env;
    public float gt = 0;
    public bool hasBuck = false;

    public bool isGhost = false;
    public bool hidden = false;
    public GameObject diePanel;
    private float jump = 0;
    private int exitFrame = -1;

    public bool stairwayToHeaven = false;
    public Animator anim;


    // Start is called before the first frame update
    void Start()
    {
        // Energy starts full and drains one unit per second while in ghost form.
        gt = maxGT;
    }

    // Update is called once per frame
    void Update()
    {
        vel.z = Input.GetAxis("Horizontal");
        vel.x = -1 * Input.GetAxis("Vertical");

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // A jump needs ground contact and the previous jump force used up.
            if (isOnGround() && jump <= 0)
            {
                jump = jumpForce;
            }
        }

        // Only from the body, and not on the frame that the ghost returns with the same F.
        if (Input.GetKeyDown(KeyCode.F) && !isGhost && exitFrame != Time.frameCount)
        {
            enterGhost();
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            diePanel.SetActive(false);
        }

        if (!isGhost)
        {
            if (isOnGround())
            {
              anim.SetBool("Jumping", false);
              if (vel != Vector3.zero)
              {
                anim.SetBool("Moving", true);
              }
              else
              {
                anim.SetBool("Moving", false);
              }
            }
            else
            {
              anim.SetBool("Jumping", true);
            }
        }
        else
        {
            anim.SetBool("Moving", false);
            anim.SetBool("Jumping", false);
        }
    }


    private void FixedUpdate()
    {
        if (!isGhost)
        {
                body.velocity = vel.normalized * speed;
                // Vertical force is added only when off the ground or when stairwayToHeaven is
                // off.
                if (!isNearGround() || !stairwayToHeaven)
                {
                    body.AddForce(new Vector3(0, jump, 0));
                    // The force fades each step, going below zero down to minus the jump force, and
                    // the jump check only allows a new jump after it does.
                    jump += Time.deltaTime * Physics.gravity.y * 75;
                    if (jump < -jumpForce) jump = -jumpForce;
                }

                if (vel != Vector3.zero) model.transform.LookAt(model.transform.position + vel);
                if (gt < maxGT)
                {
                    // Energy refills four times faster than it drains; 40 units refill in 10
                    // seconds.
                    gt += Time.deltaTime * 4;
                    if (gt > maxGT) gt = maxGT;
                }
        }
        else
        {
            gt -= Time.deltaTime;
            // Running out of energy kills the body.
            if (gt < 0) die();
        }
    }


    public void enterGhost()
    {
        // Only acts on the frame F is pressed, so a call at any other time does nothing.
        if (Input.GetKeyDown(KeyCode.F))
        {
            // The body stops while the spirit is out.
            body.velocity = Vector3.zero;
            FindObjectOfType<AudioManager>().Play("humanSound");
            isGhost = true;
            ghost.SetActive(true);
            env.enterGhostMode();
        }
    }

    public void exitGhost()
    {
        FindObjectOfType<AudioManager>().Play("ghostSound");
        isGhost = false;
        exitFrame = Time.frameCount;
        // The ghost is put back on the body, so the next exit starts from there.
        ghost.transform.position = transform.position;
        ghost.SetActive(false);
        env.exitGhostMode();
    }


    bool isOnGround()
    {
        Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.down), Color.green, 0.75f);
        // Ground means anything within 0.75 units below the body's origin.
        return Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), 0.75f);
    }

    bool isNearGround()
    {
        Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.down), Color.green, 0.5f);
        // A shorter 0.5 unit check than isOnGround.
        return Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), 0.5f);
    }

    public void die()
    {
        // Moves the body to the checkpoint first, so leaving ghost form puts the ghost there too;
        // leaving it stops the energy draining and hides the ghost.
        body.transform.position = checkpoint.transform.position;
        exitGhost();
        diePanel.SetActive(true);
    }
}
