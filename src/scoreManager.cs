/*
 * Runs a result screen. On load it adds 10 coins to the stored total, shows 10 as earned, and
 * refreshes the total display every frame. After three seconds it hides flyDragon, shows Bg and
 * calls Android_Unity_Ads.ChaPingShow. Buttons load the level list, the home page, or the current
 * stage again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scoreManager : MonoBehaviour
{
    public GameObject Bg;
    public GameObject flyDragon;
   
    public GameObject coinCollect;
    public GameObject totalCoin;
 
   

    void Start()
    {
        // A stored sound value of 0, which a missing key also returns, mutes this screen's audio.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            GetComponent<AudioSource>().enabled = false;
        }
       
        Bg.SetActive(false);
        coinCollect.GetComponent<Text>().text = "10";
        // Every load of this scene adds another 10 to the saved total.
        PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + 10);
        StartCoroutine(hold());
         
    }

    void Update()
    {
        totalCoin.GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();
    }

    IEnumerator hold()
    {
        yield return new WaitForSeconds(3f);
        flyDragon.SetActive(false);
        Bg.SetActive(true);
        Android_Unity_Ads.ChaPing_Id = 1000;
        Android_Unity_Ads.ChaPingShow();
    }
    public void next()
    {
      
       SceneManager.LoadScene("levelPage");
    
    }
    public void Home()
    {
        SceneManager.LoadScene("HomePage");
    }
    public void Retry()
    {
        
        // The scene name is built from openLevel.loadlevelno, so 3 gives Stage3.
        SceneManager.LoadScene("Stage"+openLevel.loadlevelno.ToString());

    }
    public void watchVideoClick()
    {
        Android_Unity_Ads.m_Android_Unity_Ads.ShiPinShow();
    }
}
