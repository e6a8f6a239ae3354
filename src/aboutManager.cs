/*
 * On Start, fills the UI Text on the same object with a fixed about message; back loads the
 * HomePage scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class aboutManager : MonoBehaviour {
    Text aboutText;
        public static Text tm;
        string restText;
    void Start () {
       // A Text must sit on this object, or the assignment below throws.
       aboutText=GetComponent<Text>();

            aboutText.text= "Bullet Boy\n\nLicense Version 1.0" + "\n\nPowered by Solvorix Game Studio" + "\n\nEmail:\n contact@studio.example";

	}
       public void back()
        {
            SceneManager.LoadScene("HomePage");
        }
}
