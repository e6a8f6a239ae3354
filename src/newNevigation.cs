using UnityEngine;

/// <summary>
/// Stage timer: stageTime counts down in seconds after the first tap, while the run is neither paused,
/// failed nor won; timerFail is set once it runs out.
/// </summary>
public class newNevigation : MonoBehaviour {
    public static bool timerFail;
    public float stageTime;

    void Update () {
        if (gameManager.tap > 0 && !gameManager.pauseFlag && !dragonControl.blockerFlag && !dragonControl.targetCannonFlag && !timerFail)
        {
            stageTime -= Time.deltaTime;
            if (stageTime <= 0)
            {
                timerFail = true;
            }
        }
    }
}
