using UnityEngine;

public class cameraControl : MonoBehaviour {
    public Transform target;
    Vector3 pos;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Follows the target at an offset of +30 x and +30 z.
	/// </summary>
	void FixedUpdate () {
        pos = target.position;
        pos.z = target.position.z + 30;
        pos.x = target.position.x + 30;
        transform.position = pos;
	}
}
