/*
 * Shows or hides instructionText when this body enters triggers named exactly colTextEnable2 or
 * colTextDisable2, then destroys that trigger so each one acts only once.
 */
using UnityEngine;

public class TextEnable2 : MonoBehaviour {
    public GameObject instructionText;
	// Use this for initialization
	void Start () {
		
	}
	
void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "colTextEnable2")
        {
            instructionText.SetActive(true);
            Destroy(col.gameObject);
        }
        if (col.gameObject.name == "colTextDisable2")
        {
            instructionText.SetActive(false);
            Destroy(col.gameObject);
        }
    }
}
