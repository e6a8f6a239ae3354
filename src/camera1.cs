using UnityEngine;

public class camera1 : MonoBehaviour {
    public Transform target;
    Vector3 pos;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Follows the target 90 units behind it on z.
	/// </summary>
	void FixedUpdate () {
        pos = target.position;
        pos.z = target.position.z-90;
        transform.position = pos;
	}
}
