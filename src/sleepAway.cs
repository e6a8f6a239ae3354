/*
 * Controls a player body that stays kinematic until the first mouse press. After that, holding the
 * mouse over objects named leftButton or rightButton sets an upward and sideways velocity. Hitting
 * a boundry or blocker trigger hides the model, disables the collider, freezes the body, plays a
 * particle burst and opens the fail box after one second. Coin triggers add to this run's count
 * and to the stored total. Pause and play show or hide a dialog and switch the body and the child
 * Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class sleepAway : MonoBehaviour
{
    Rigidbody rb;
    public ParticleSystem ps;
    bool startRace;
    bool pauseBool;
    public GameObject DialogPause;
    public GameObject failBox;
    public GameObject totalCoin;
    public GameObject earnCoin;
    int coin;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.isKinematic = true;
    }
    void Update()
    {
        // The cursor ray is cast every frame up to 1000 units.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000))
        {
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.name == "leftButton" && !pauseBool)
                {
                    if (Input.GetMouseButton(0))
                    {
                        // The velocity is overwritten, not added to, so holding gives a steady
                        // (−5, 10, 0) rather than building speed.
                        rb.velocity = Vector3.up * 10f + Vector3.left * 5f;
                    }

                }
                else if (hit.collider.gameObject.name == "rightButton" && !pauseBool)
                {
                    if (Input.GetMouseButton(0))
                    {
                        rb.velocity = Vector3.up * 10f + Vector3.right * 5f;
                    }
                }
            }
        }
        // startRace flips once, on the first press anywhere on screen.
        if (Input.GetMouseButtonDown(0) && !startRace)
        {
            startRace = true;
            rb.isKinematic = false;
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "boundry" || col.gameObject.tag == "blocker")
        {
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<BoxCollider>().enabled = false;
            rb.isKinematic = true;
            ps.enableEmission = true;
            ps.Play();
            // Besides playing ps in place, a copy is spawned at the crash point.
            Instantiate(ps, this.transform.position, Quaternion.identity);
            soundManager.ins.playBlockHit();
            StartCoroutine(openFailBox());
        }
        if (col.gameObject.tag == "coin")
        {
            Destroy(col.gameObject);
            coin += 1;
            // The coin is saved at once, so it stays in the total even if the run then fails.
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + 1);
            print(PlayerPrefs.GetInt("coin"));
            soundManager.ins.playDragonFly();


        }


    }
    IEnumerator openFailBox()
    {
        yield return new WaitForSeconds(1f);
        totalCoin.GetComponent<Text>().text = PlayerPrefs.GetInt("coin").ToString();
        // earnCoin shows only this run's coins, while totalCoin shows the saved total.
        earnCoin.GetComponent<Text>().text = coin.ToString();
        soundManager.ins.playFailBgSound();
        failBox.SetActive(true);
        Android_Unity_Ads.ChaPing_Id = 1000;
        Android_Unity_Ads.ChaPingShow();
    }
    public void homeBt()
    {
        SceneManager.LoadScene("ModePage");

    }
    public void pauseBt()
    {
        pauseBool = true;
        // Pausing freezes the body and the child model's Animator; play() restores both, but the body
        // stays frozen before the first press and after a crash (its collider is then off).
        rb.isKinematic = true;
        DialogPause.SetActive(true);
        transform.GetChild(0).GetComponent<Animator>().enabled = false;

    }
    public void play()
    {
        DialogPause.SetActive(false);
        pauseBool = false;
        rb.isKinematic = !startRace || !GetComponent<BoxCollider>().enabled;
        transform.GetChild(0).GetComponent<Animator>().enabled = true;
    }
}
