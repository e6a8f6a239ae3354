using UnityEngine;

public class newLevelManager : MonoBehaviour {
    public GameObject coinAskPanel;

    void Start () {
        // The first visit opens level 1; the unlock rule in dragonControl counts on from it.
        if (PlayerPrefs.GetInt("OpenLevelNo") == 0)
        {
            PlayerPrefs.SetInt("OpenLevelNo", 1);
        }
    }

    public void onCoinAskerClick()
    {
        coinAskPanel.SetActive(true);
    }
}
