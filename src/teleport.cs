/*
 * Moves any object tagged Player to telepoleOut's position when it enters this trigger, leaving
 * its velocity as it was.
 */
using UnityEngine;

public class teleport : MonoBehaviour {
    public GameObject telepoleOut;
	void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.transform.position = telepoleOut.transform.position;
        }
    }
}
