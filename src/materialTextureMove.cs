/*
 * Scrolls the renderer's main texture diagonally, its offset growing by speed units per second of
 * game time.
 */
using UnityEngine;

public class materialTextureMove : MonoBehaviour
{
    public float speed;
    private Vector2 offset;

    void Start()
    {

    }

    void Update()
    {
        offset = new Vector2(Time.time * speed, Time.time * speed);
        GetComponent<Renderer>().material.mainTextureOffset = offset;  
    }

}
