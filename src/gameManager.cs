using UnityEngine;

/// <summary>
/// Run state of a cannon stage. Each stage load sets ins and starts the run's statics afresh; bounceBody
/// comes from bounceStage, set on this stage's object.
/// </summary>
public class gameManager : MonoBehaviour {
    public static gameManager ins;
    public static int tap;
    public static bool pauseFlag;
    public static bool bounceBody;

    public GameObject failBox;
    public bool bounceStage;

    void Awake () {
        ins = this;
        tap = 0;
        pauseFlag = false;
        bounceBody = bounceStage;
        newNevigation.timerFail = false;
    }
}
