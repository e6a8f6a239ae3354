/*
 * Keeps the camera at the offset it had from the target when Start ran, easing toward that spot in
 * LateUpdate after movement has been applied.
 */
using UnityEngine;

public class camera2 : MonoBehaviour {
    public Transform target;
    Vector3 offset;
    public float smoothspeed = 0.125f;
    bool smooth=true;
	// Use this for initialization
	void Start () {
        offset = transform.position - target.transform.position;
	}
	
	// Update is called once per frame
	void LateUpdate () {
        Vector3 desiredPosition = target.transform.position + offset;
        if (smooth)
        {
            // A fixed factor of 0.125 covers an eighth of the remaining gap each frame, so an
            // 80-unit gap shrinks to 70, and the easing speed depends on frame rate.
            transform.position = Vector3.Lerp(transform.position, desiredPosition, smoothspeed);
        }
        else
        {
            transform.position =desiredPosition;
        }
    }
}
