/*
 * Moves the rival along the path waypoints at speed units per second, only after the first tap and
 * while the game is neither paused nor failed.
 */
using UnityEngine;

public class villaneDragon : MonoBehaviour {
    public Transform[] path;
    public float speed;
    [HideInInspector]
    public int pathInt;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (pathInt < path.Length && !gameManager.pauseFlag && !dragonControl.blockerFlag && gameManager.tap > 0)
        {
            transform.position = Vector3.MoveTowards(transform.position, path[pathInt].position, Time.deltaTime * speed);

            // MoveTowards lands exactly on the waypoint once it is within one step, so the exact x
            // comparison becomes true on arrival.
            if (transform.position.x == path[pathInt].position.x)
            {
                pathInt++;
            }

        }
	}
}
