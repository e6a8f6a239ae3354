/*
 * Orbits the camera around lookat at a distance of 175 by rotating a backward vector through pitch
 * currenty and yaw currentx, then turns the camera to face the target.
 */
using UnityEngine;

public class camera3 : MonoBehaviour {

    const float Y_ANGLE_MIN = -20.0f;
    const float Y_ANGLE_MAX = 20.0f;
    public Transform lookat;
    public Transform camTransform;
    Camera cam;

    float distance =175.0f;
    float currentx = 0.0f;
    float currenty = 0.0f;

    float sensitivityX = 4.0f;
    float sensitivityY =1.0f;
	// Use this for initialization
	void Start () {
        camTransform = transform;
        cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
        // Holds the pitch between -20 and 20 degrees.
        currenty=Mathf.Clamp(currenty,Y_ANGLE_MIN,Y_ANGLE_MAX);


    }

    private void LateUpdate()
    {
        Vector3 dir = new Vector3(0, 0, -distance);
        Quaternion rotation = Quaternion.Euler(currenty, currentx, 0);
        // With both angles at zero the rotation is identity, so the camera sits 175 units behind
        // lookat on z.
        camTransform.position = lookat.position + rotation * dir;


        camTransform.LookAt(lookat.position);
    }
}
