/*
 * Moves a patrolling body around a loop of waypoints taken from marker objects. It turns smoothly
 * to face the current target and switches to the next one once within half a unit, wrapping from
 * the last back to the first.
 */
using UnityEngine;

public class Doc : MonoBehaviour
{
    private Rigidbody body;

    private Vector3[] points;
    public GameObject eyes;
    public GameObject[] movePoints;
    private int cPoint = 0;
    public float speed = 6;
    // Start is called before the first frame update

    private Vector3 dir;
    void Start()
    {
        body = GetComponent<Rigidbody>();
        points = new Vector3[movePoints.Length];
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = movePoints[i].transform.position;
            // Markers are needed only for their positions, so they are removed once copied;
            // movePoints must not be empty.
            Destroy(movePoints[i]);
        }

        dir = (points[cPoint] - transform.position).normalized;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        body.MovePosition(body.position + dir * speed * Time.deltaTime);
        Quaternion rot = Quaternion.LookRotation(points[cPoint] - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 4);
        if ((transform.position - points[cPoint]).magnitude < 0.5)
        {
            cPoint++;
            if (cPoint == points.Length) cPoint = 0;
            dir = (points[cPoint] - transform.position).normalized;
        }
    }
}
