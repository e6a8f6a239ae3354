/*
 * Destroys its own object the first time an object tagged Player enters its trigger.
 */
using UnityEngine;

public class keyOpen : MonoBehaviour {
    public GameObject gate;
	

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            print("hi");
            Destroy(this.gameObject);
        }
    }
}
