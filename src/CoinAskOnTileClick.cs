using UnityEngine;

public class CoinAskOnTileClick : MonoBehaviour {

    public GameObject levelMgr;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Needs a collider on this object; levelMgr must hold a newLevelManager or this throws.
    /// </summary>
    private void OnMouseDown()
    {
        levelMgr.GetComponent<newLevelManager>().onCoinAskerClick();
    }
}
