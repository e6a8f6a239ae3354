using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A level tile on levelPage; needs a collider. A click on a level not above OpenLevelNo plays it.
/// </summary>
public class openLevel : MonoBehaviour {
    public static int loadlevelno;
    public int levelNo;

    private void OnMouseDown()
    {
        if (levelNo <= PlayerPrefs.GetInt("OpenLevelNo"))
        {
            loadlevelno = levelNo;
            SceneManager.LoadScene("Stage" + levelNo);
        }
    }
}
