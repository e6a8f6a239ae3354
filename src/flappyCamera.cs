/*
 * Each frame after movement, places the camera distance units behind the target along z, with its
 * height fixed at zero.
 */
using UnityEngine;

public class flappyCamera : MonoBehaviour{

	public Transform lookat;
	public Transform camTransform;

	Camera cam;

	public float distance=50f;
	private float currentx=0.0f;
	private float currenty=0.0f;

	private float sensitivityX=4f;
	private float sensitivityY=1f;
	private const float Y_ANGLE_MIN=-20f;
	private const float Y_ANGLE_MAX=20f;

	void Start () {
		camTransform=transform;
		cam=Camera.main;
	}

	void Update () {
	
		currenty=Mathf.Clamp(currenty,Y_ANGLE_MIN,Y_ANGLE_MAX);
	
	}

	/// <summary>
	/// LateUpdate runs after every Update, so the target has already moved this frame.
	/// </summary>
	void LateUpdate(){

		Vector3 dir=new Vector3(0,0,-distance);
		Quaternion rotation=Quaternion.Euler(currenty,currentx,0);

		Vector3 pos=lookat.position+rotation*dir;
		// Height is pinned to 0, so only the target's x and z are followed.
		camTransform.position=new Vector3(pos.x,0,pos.z);

	}


}
