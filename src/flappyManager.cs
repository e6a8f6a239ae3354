using UnityEngine;

/// <summary>
/// Flappy mode's pause state and sounds; like soundManager, a clip plays only while "sound" is 1.
/// </summary>
public class flappyManager : MonoBehaviour {
    public static flappyManager ins;
    public static bool pauseFlag;
    public AudioClip buttonSound, coinSound, blastSound;
    AudioSource audi;

    void Start () {
        ins = this;
        pauseFlag = false;
        audi = GetComponent<AudioSource>();
    }

    public void ButtonSound()
    {
        playClip(buttonSound);
    }

    public void CoinSound()
    {
        playClip(coinSound);
    }

    public void BlastSound()
    {
        playClip(blastSound);
    }

    void playClip(AudioClip clip)
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audi.clip = clip;
            audi.Play();
        }
    }
}
