/*
 * Shows or hides instructionText when this body enters triggers named exactly colTextEnable or
 * colTextDisable, then destroys that trigger so each one acts only once.
 */
using UnityEngine;

public class textEnable : MonoBehaviour {
    public GameObject instructionText;
	// Use this for initialization
	void Start () {
		
	}
	
void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "colTextEnable")
        {
            instructionText.SetActive(true);
            Destroy(col.gameObject);
        }
        if(col.gameObject.name == "colTextDisable")
        {
            instructionText.SetActive(false);
            Destroy(col.gameObject);
        }
    }
}
