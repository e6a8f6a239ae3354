/*
 * Swings the rotation back and forth between its starting Euler angles and direction2 along a sine
 * wave paced by speed.
 */
using UnityEngine;

public class RotatorScript : MonoBehaviour
{
    public Vector3 direction2;
    private Vector3 direction1;
    private float phase;

    public float speed = 1;

    void Start()
    {
        direction1 = transform.rotation.eulerAngles;
    }


    void Update()
    {
        phase += Time.deltaTime * speed;
        // Maps sin's −1..1 range onto 0..1 for the blend.
        float t = (Mathf.Sin(phase) + 1) / 2;
        // Each Euler component is blended on its own.
        Vector3 v = Vector3.Lerp(direction1, direction2, t);
        transform.rotation = Quaternion.Euler(v);
      
       
       
    }

 
}
