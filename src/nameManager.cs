/*
 * Drives a name-entry and opponent-matching menu by switching panels on and off. Start shows the
 * name form when no name is stored in PlayerPrefs, otherwise a greeting and the find-opponent
 * button. Submitting stores the name. Finding an opponent shows loading for three seconds, then
 * picks a random entry of oppenent. The final button copies the stored name into the static
 * userFound and loads HomePage, where the static userFound and opponentFound stay readable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class nameManager : MonoBehaviour
{
    public GameObject nameFill;
    public GameObject nameShow;
    public GameObject loading;
    public GameObject findOpponentBt;
    public GameObject opponentName;
    public GameObject finalSubmit;
    public GameObject redText;

    public Text getUserName;
    public Text setUserName;
    public Text inputValue;
    public string[] oppenent;

    public static string userFound;
    public static string opponentFound;

    void Start()
    {
        // GetString gives an empty string for a missing key, so a first run lands in this branch.
        if (PlayerPrefs.GetString("userName") == string.Empty)
        {
            nameFill.SetActive(true);
            nameShow.SetActive(false);
            loading.SetActive(false);
            findOpponentBt.SetActive(false);
            opponentName.SetActive(false);
            finalSubmit.SetActive(false);
            redText.SetActive(false);
        }
        else
        {
            nameFill.SetActive(false);
            nameShow.SetActive(true);
            loading.SetActive(false);
            findOpponentBt.SetActive(true);
            opponentName.SetActive(false);
            finalSubmit.SetActive(false);
            setUserName.text = "Hi ,   " + PlayerPrefs.GetString("userName");
        }
    }
    void Update()
    {
    }
    public void onSubmitInput()
    {
        // Only empty input is refused; text of spaces passes and is stored.
        if (inputValue.text != string.Empty)
        {
            nameFill.SetActive(false);
            nameShow.SetActive(true);
            loading.SetActive(false);
            findOpponentBt.SetActive(true);
            opponentName.SetActive(false);
            finalSubmit.SetActive(false);
            PlayerPrefs.SetString("userName", inputValue.text);
           // The greeting is read back from PlayerPrefs after the save, so it shows the stored
           // value.
           setUserName.text = "Hi ,   " + PlayerPrefs.GetString("userName");
            redText.SetActive(false);
        }
        else
        {
            redText.SetActive(true);
        }
      
    }
    public void changeUserNameButton()
    {
        // A pending opponent search would show its result over the name form.
        StopAllCoroutines();
        nameFill.SetActive(true);
        nameShow.SetActive(false);
        loading.SetActive(false);
        findOpponentBt.SetActive(false);
        opponentName.SetActive(false);
        finalSubmit.SetActive(false);
        getUserName.text = "enter name...";
        redText.SetActive(false);
    }
    public void findOpponentButton()
    {
        findOpponentBt.SetActive(false);
        loading.SetActive(true);
        // The coroutine runs on this component, so StopAllCoroutines in changeUserNameButton
        // cancels a search still waiting.
        StartCoroutine(loadingShow());
    }
    IEnumerator loadingShow()
    {
        yield return new WaitForSeconds(3f);
        loading.SetActive(false);
        opponentName.SetActive(true);
        // The integer Range excludes its upper bound, so three names yield index 0, 1 or 2; the
        // array needs at least one entry.
        opponentFound = oppenent[UnityEngine.Random.Range(0, oppenent.Length)];
        opponentName.GetComponent<Text>().text = opponentFound + " is ready to play, Are you Ready";
        finalSubmit.SetActive(true);
    
    }
    public void finalSubmitButton()
    {
        // userFound is assigned only here, just before the scene change.
        userFound = PlayerPrefs.GetString("userName");
        SceneManager.LoadScene("HomePage");
    }
}
