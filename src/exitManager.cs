/*
 * Runs the exit screen. Start matches the music label and this object's AudioSource to the saved
 * "sound" value and shows interstitial 1001. The buttons quit, return home, open the links from
 * CID_PID, toggle sound or erase all saved preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exitManager : MonoBehaviour {
    public GameObject SoundOFF;
	// Use this for initialization
	void Start () {
        // A missing key reads as 0, so the music starts off until the player turns it on.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            GetComponent<AudioSource>().enabled = false;
            SoundOFF.GetComponent<UnityEngine.UI.Text>().text = "音乐 On";

        }
        else
        {
            SoundOFF.GetComponent<UnityEngine.UI.Text>().text = "音乐 Off";

        }

        Android_Unity_Ads.ChaPing_Id = 1001;
        Android_Unity_Ads.ChaPingShow();

    }
    public void Like()
    {
        Application.OpenURL(CID_PID.rateIt());
    }
    public void Yes()
    {
        Application.Quit();
        
    }
    public void No()
    {
        SceneManager.LoadScene("HomePage");
        
    }
    public void SOUNDoff()
    {
        // A value of 1 becomes 0 and disables audio; any other value becomes 1 and enables it.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            SoundOFF.GetComponent<UnityEngine.UI.Text>().text = "音乐 On";

            PlayerPrefs.SetInt("sound", 0);
            GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            SoundOFF.GetComponent<UnityEngine.UI.Text>().text = "音乐 Off";

            PlayerPrefs.SetInt("sound", 1);
            GetComponent<AudioSource>().enabled = true;
        }
    }
    public void More()
    {
        Application.OpenURL(CID_PID.moreApps());
    }
    public void home()
    {
        SceneManager.LoadScene("HomePage");
    }
    public void ResetClick()
    {
        // Also erases the sound setting and OpenLevelNo, which resets level unlocks.
        PlayerPrefs.DeleteAll();
    }
}
