/*
 * Plays all game audio through two sources: one on this object for effects and one under child 0
 * for background music. Each play method acts only when the saved "sound" value is 1. ins stays
 * null until Start runs, so other scripts can call it only after that.
 */
using UnityEngine;

public class soundManager : MonoBehaviour {
    public static soundManager ins;
    [HideInInspector]
   public AudioSource audi, audiBG;
    public AudioClip dragonFly, blockHit, villaneCross, autoFire, failBgSound, finalCannonShoot;
    void Start () {
        ins = this;
        audi  = GetComponent<AudioSource>();
        
        // GetComponentInChildren also checks child 0 itself before its descendants.
        audiBG = transform.GetChild(0).GetComponentInChildren<AudioSource>();
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            audiBG.enabled = false;
        }
	}

    public void soundPause()
    {
        // Pause and unpause act only when sound is on, so unpausing never turns on music the
        // player muted.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audiBG.enabled = false;
        }
    }

    public void soundUnPause()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            audiBG.enabled = true;
    }

    public void playDragonFly()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            // All effects share one source, so starting a new effect cuts off any effect still
            // playing.
            audi.clip = dragonFly;
            audi.Play();
        }
    }
    public void playBlockHit()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audi.clip = blockHit;
            audi.Play();
        }
    }
    public void playVillaneCross()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audi.clip = villaneCross;
            audi.Play();
        }
    }

    public void playAutoFire()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audi.clip = autoFire;
            audi.Play();
        }
    }

    public void playFinalCannonShoot()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            audi.clip = finalCannonShoot;
            audi.Play();
        }
    }

    public void playFailBgSound()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            // Replaces the background clip; dragonControl compares against this clip so the music
            // does not restart.
            audiBG.clip = failBgSound;
            audiBG.Play();
        }
    }
}
