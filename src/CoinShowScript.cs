using UnityEngine;

public class CoinShowScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Reads the coin count every frame, so it is always current; a missing key shows 0.
        GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("coin").ToString();
    }
}
