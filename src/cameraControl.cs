using UnityEngine;

public class cameraControl : MonoBehaviour {
    public Transform target;
    Vector3 pos;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Builds an offset of +30 x and +30 z in a local only; the camera transform is not changed.
	/// </summary>
	void FixedUpdate () {
        pos = target.position;
        pos.z = target.position.z + 30;
        pos.x = target.position.x + 30;
	}
}
