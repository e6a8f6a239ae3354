using UnityEngine;

public class camera1 : MonoBehaviour {
    public Transform target;
    Vector3 pos;
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Computes pos from the target but never assigns it, so the camera does not move.
	/// </summary>
	void FixedUpdate () {
        pos = target.position;
        pos.z = target.position.z-90;
	}
}
