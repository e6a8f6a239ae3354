/*
 * Sends calls from the game to the current Android activity through Unity's Java interop. Each
 * method looks up UnityPlayer.currentActivity and calls a named method on it with an integer
 * argument. The static ChaPing_Id and ShiPin_Id hold the argument for the interstitial and video
 * calls, so callers set the id before calling the show method.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class Android_Unity_Ads : MonoBehaviour {

    public static int ChaPing_Id =0;

	public static int ShiPin_Id = 0;
	
	public static Android_Unity_Ads m_Android_Unity_Ads = null;
	
    void Awake () {  //创建广告类对象
		
		
		// The first instance takes the static slot, and any later object carrying this component
		// destroys its whole GameObject.
		if (m_Android_Unity_Ads == null) {
			m_Android_Unity_Ads = this;
		}
		else if (m_Android_Unity_Ads != null) {
			Destroy (gameObject);
		}
		
    }
	
    void Start () {
    }

    void Update () {

		
		//============判断返回键按了没，要退出，显示广告===============
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The back key calls OutGame with 0, then sets the interstitial id to 1000 and shows
            // it.
            jo.Call("OutGame",0);
            ChaPing_Id = 1000;
            ChaPingShow();
        }

        

	}
	// 插屏广告
	public static void ChaPingShow()
	{
       
        Debug.Log("ChaPingId..........." + ChaPing_Id);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // ChaPing_Id is read at call time, so callers assign it first; the scripts here use 1000
        // or 1001.
        jo.Call("ShowChaPing", ChaPing_Id);
       
    }
	// 视频广告0, 1 ,2。
	public void ShiPinShow()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowVideoAD", ShiPin_Id);
    }
    // 退出广告
    public void Quit()
	{
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Passes 1 instead of the 0 used by the back key path, and shows no interstitial.
        jo.Call("OutGame",1);
	}
	
	public void VideoHandleAds(string _id)
	{
		
		
	}
}
