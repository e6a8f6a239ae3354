/*
 * Spins the object about its local z axis and, when enabled, eases it back and forth between its
 * starting position and endPos.
 */
using UnityEngine;

public class MoverRotator : MonoBehaviour {

	public bool isRotate;
	public bool isMovable;

	public float rotateSpeed;
	public float moveSpeed;

	public Transform endPos;

	float startTime;

	Vector3 startPos;

	void Start () {

		startPos=transform.position;

	}

	void Update () {

		if(isRotate==true){

			transform.Rotate(Vector3.forward*Time.deltaTime*10*rotateSpeed);

		}

		if(isMovable==true){

			startTime+=Time.deltaTime*2;
			// The sine is shifted by π/2 so the blend starts at 1 and the object leaves from
			// startPos; startTime runs at double real time.
			transform.position=Vector3.Lerp(startPos,endPos.position,(Mathf.Sin((startTime)*moveSpeed+(Mathf.PI/2))+1)/2);

		}
	
	}

}
