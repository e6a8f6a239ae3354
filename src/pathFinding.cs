/*
 * Moves the object along an ordered list of waypoint transforms at a fixed speed, moving on to the
 * next point once within rectDistance and stopping after the last. In the editor it draws a small
 * cube at each non-null waypoint. Touching a trigger tagged pathCannon turns off gravity, clears
 * the rigidbody's motion and snaps the object to that trigger's position and rotation.
 */
using UnityEngine;

public class pathFinding : MonoBehaviour
{
    public Transform[] path;
    public int currentPoint;
    private bool hold;
    public float speed = 5f;
    public float rectDistance = 0.01f;
    void Start()
    {

    }

    void Update()
    {
        // Once currentPoint passes the end the object stays put; setting it back to 0 restarts the
        // route.
        if (currentPoint >= path.Length)
        {
            return;
        }

        // Distance is taken before this frame's move, so arrival counts one frame after the point
        // is reached.
        float distance = Vector3.Distance(path[currentPoint].position, transform.position);

        transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);

        if (distance <= rectDistance)
        {
            currentPoint++;

        }
    }
    void OnDrawGizmos()
    {
        if (path.Length > 0)
        {
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] != null)
                {


                    Gizmos.DrawCube(path[i].position, new Vector3(0.3f, 0.3f, 0.3f));
                }
            }
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "pathCannon")
        {
            print("path");
            this.gameObject.GetComponent<Rigidbody>().useGravity = false;
            this.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            this.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            transform.position = col.gameObject.transform.position;
            transform.rotation = col.gameObject.transform.rotation;
        }
    }
}
