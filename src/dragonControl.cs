/*
 * Drives the player dragon through a chain of cannons. It launches on the first tap, snaps into
 * each cannon it touches, and fires out again on later taps or timed sequences. It fails when it
 * leaves a height band, hits a boundary or blocker, or a timer fails. The statics blockerFlag,
 * targetCannonFlag and scorePoint, together with gameManager.tap and pauseFlag, are shared with
 * other scripts; villaneDragon reads blockerFlag and tap. Coroutines time each shot, ReachAtTarget
 * ends the level on ScorePage, and fail paths pair holdFailedBox with a single interstitial from
 * ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class dragonControl : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so the latest started instance wins.
    /// </summary>
    public static dragonControl ins = null;
    /// <summary>
    /// Stays true until the first fail interstitial is shown; Start resets it for each scene load.
    /// </summary>
    bool failAdPending=true;
    [HideInInspector]
    public GameObject BlackBird;
    
    public GameObject firePS;
    public GameObject blockHitPs;
    Animator anim;
    bool definePathAnime;
    Rigidbody rb;
    /// <summary>
    /// The cannon the dragon currently sits in; launch and fail paths clear it, and coroutines and
    /// aiming read it.
    /// </summary>
    GameObject heldCannon;

    /// <summary>
    /// Waypoints for path cannons; each path cannon's name is an integer index into this array.
    /// </summary>
    public Transform[] path;
    int pathInt;
    /// <summary>
    /// pathHold lets Update move the dragon toward path[pathInt]; pathHold2 blocks tap input from a
    /// path cannon until a cannon of another type clears it.
    /// </summary>
    bool pathHold;
    bool pathHold2;

    /// <summary>
    /// targetCannonFlag marks that the final cannon was reached; blockerFlag marks a fail, after
    /// which cannon catches and input are ignored.
    /// </summary>
    public static bool targetCannonFlag;
    public static bool blockerFlag;
    bool drilBody;
    bool bounceBody;

    /// <summary>
    /// Counts cannons entered since Start.
    /// </summary>
    public static int scorePoint;
    int k;
    bool clickRotate;

    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Impulse size along transform.right for every launch.
    /// </summary>
    float force=120f;

    float blackBirdCount;

    public GameObject instText;
    TextMesh ownPlayer, opponentPlayer;
    Vector3 offset;

    [HideInInspector]
    public bool fireOnce;
    	// Use this for initialization
    private void Awake()
    {
        // Awake expects the name labels at children 2 and 3 of child 0.
        ownPlayer = transform.GetChild(0).GetChild(2).GetComponent<TextMesh>();
        opponentPlayer = transform.GetChild(0).GetChild(3).GetComponent<TextMesh>();
        ownPlayer.text = nameManager.userFound;
        opponentPlayer.text = nameManager.opponentFound;
        // Emission is off during Awake and turned back on in Start.
        firePS.GetComponentInChildren<ParticleSystem>().enableEmission = false;
    
    }
    void Start () {
        ins = this;
        BlackBird = GameObject.Find("VillaneDragon");
        BlackBird.transform.GetComponentInChildren<Animator>().Play("cannon");
        firePS.GetComponentInChildren<ParticleSystem>().enableEmission = true;
        anim = GetComponentInChildren<Animator>();
        targetCannonFlag=false;
        blockerFlag = false;
        rb = GetComponent<Rigidbody>();
        // Kinematic until the first tap, so the dragon waits at its start pose.
        rb.isKinematic = true;
        targetCannonFlag = false;
        clickRotate = false;
        pathHold = false;
        pathHold2 = false;
        pathInt = 0;
        scorePoint = 0;

        offset = Camera.main.transform.position - transform.position;
        failAdPending = true;
    }

    void Update()
    {
        // Leaving the band y from -100 to 500 counts as a fail; this repeats every frame while out
        // of range, but failAdPending keeps the ad to one showing.
        if (transform.position.y >= 500 || transform.position.y <= -100)
        {
            blockerFlag = true;
            this.gameObject.transform.parent = null;
            heldCannon = null;
            rb.isKinematic = false;
            // Zeroing both velocities makes the dragon drop straight down under gravity.
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
            rb.useGravity = true;
            StartCoroutine(holdFailedBox());
            ads();
            anim.StopPlayback();
        }

        // The rival's animation runs at speed 1 after the first tap and freezes at 0 while paused
        // or failed.
        if (gameManager.tap > 0 && !gameManager.pauseFlag && !blockerFlag)
        {
            // The counter grows 0.05 per frame; nothing reads it.
            blackBirdCount += 0.05f;
            BlackBird.GetComponentInChildren<Animator>().speed = 1f;
        }
        else if(gameManager.tap>0)
        {
            if (gameManager.pauseFlag || blockerFlag)
                BlackBird.transform.GetComponentInChildren<Animator>().speed = 0f;
        }
        InputMethod();

        // Moves at 150 units per second; once pathInt reaches path.Length the movement stops.
        if (pathHold && pathInt < path.Length)        
            transform.position = Vector3.MoveTowards(transform.position, path[pathInt].position, Time.deltaTime * 150);
        
        // This runs every frame while timerFail stays true and starts a holdFailedBox coroutine
        // each time, while ads still shows only one interstitial.
        if (newNevigation.timerFail)
        {
            blockerFlag = true;
            StartCoroutine(holdFailedBox());
            ads();
        }
    }

    /// <summary>
    /// Plays the fire effect at the current pose, waits 0.08 s, then detaches the dragon and
    /// launches it, counting the tap.
    /// </summary>
    IEnumerator shootHold1()
    {
        firePS.transform.position = transform.position;
        firePS.transform.rotation = transform.rotation;
        firePS.GetComponentInChildren<ParticleSystem>().Play(true);
        yield return new WaitForSeconds(0.08f);
        gameObject.transform.parent = null;
        rb.isKinematic = false;
        // After unparenting, localScale becomes the world scale, so the dragon returns to unit
        // size whatever scale it had as a child.
        transform.localScale=new Vector3(1f, 1f, 1f);
        rb.AddForce(transform.right * force, ForceMode.Impulse);
        rb.useGravity = true;
        anim.Play("fly");
        gameManager.tap++;
        heldCannon = null;
      
    }

    /// <summary>
    /// Launch path used after aiming a click-rotate cannon: no tap count, clears clickRotate, and
    /// places the effect after launch.
    /// </summary>
    IEnumerator shootHold2()
    {
       
        yield return new WaitForSeconds(0.08f);
        gameObject.transform.parent = null;
        rb.isKinematic = false;
        transform.localScale = new Vector3(1f, 1f, 1f);
        rb.AddForce(transform.right * force, ForceMode.Impulse);
        rb.useGravity = true;
        firePS.transform.position = transform.position;
        firePS.transform.rotation = transform.rotation;
        firePS.GetComponentInChildren<ParticleSystem>().Play(true);

        clickRotate = false;
        anim.Play("fly");
        heldCannon = null;
    }

    void InputMethod()
    {
        // Fires only on a fresh press while nothing is paused, failed, finished, aiming, in a path
        // sequence or already fired from this cannon.
        if (Input.GetMouseButtonDown(0) && !gameManager.pauseFlag && !targetCannonFlag && !blockerFlag && !clickRotate && !pathHold2&&!fireOnce)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only colliders tagged button within 100 units of the camera ray count as a tap.
            if (Physics.Raycast(ray, out hit, 100) && hit.collider != null && hit.collider.gameObject.tag == "button")
            {
                // The first tap launches straight from the start pose, starts the rival flying and
                // clears both name labels.
                if (gameManager.tap == 0)
                {
                    rb.isKinematic = false;
                    rb.AddForce(transform.right * force, ForceMode.Impulse);
                    rb.useGravity = true;
                    anim.Play("fly");
                    BlackBird.transform.GetComponentInChildren<Animator>().Play("fly");
                    gameManager.tap++;
                    ownPlayer.text = string.Empty;
                    opponentPlayer.text = string.Empty;
                    soundManager.ins.playDragonFly();
                }
                else
                {
                    if (heldCannon != null)
                    {
                       heldCannon.GetComponent<Animator>().Play("cannonVibrate");

                    }
                    soundManager.ins.playDragonFly();
                    StartCoroutine(shootHold1());
                }
                // Set only when the tap fired, so a miss keeps the shot for the next tap.
                fireOnce = true;
            }
        }
        // Holding over the button turns the cannon 1.5 degrees about z each frame, and the
        // parented dragon turns with it; release over the button fires.
        if (Input.GetMouseButton(0) && clickRotate)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100) && hit.collider != null && hit.collider.gameObject.tag == "button")
            {
                heldCannon.transform.Rotate(0,0,1.5f);
                
            }
        }
        else if (Input.GetMouseButtonUp(0) && clickRotate)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100) && hit.collider != null && hit.collider.gameObject.tag == "button")
            {
                if (heldCannon != null)
                {
                    heldCannon.GetComponent<Animator>().Play("cannonVibrate");
                 }

                soundManager.ins.playDragonFly();
                StartCoroutine(shootHold2());
            }
        }
    }

    /// <summary>
    /// Final cannon sequence: 1 s, then the golden shot animation, 0.65 s, then the launch, and 0.5
    /// s later ScorePage, 2.15 s in total at normal time scale.
    /// </summary>
    IEnumerator ReachAtTarget()
    {
        yield return new WaitForSeconds(1f);
        firePS.transform.position = transform.position;
      firePS.transform.rotation=transform.rotation;
        firePS.GetComponentInChildren<ParticleSystem>().Play(true);
        heldCannon.GetComponent<Animator>().Play("goldenShoot");
        yield return new WaitForSeconds(0.65f);
        rb.isKinematic = false;
        rb.AddForce(transform.right * force, ForceMode.Impulse);

        soundManager.ins.playFinalCannonShoot();
        anim.Play("fly");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("ScorePage");
    }

    /// <summary>
    /// Hides the instruction text on Stage1, Stage5 and Stage6 only, then after 1 s switches to
    /// fail music and shows the fail box.
    /// </summary>
    IEnumerator holdFailedBox()
    {
        
        if (SceneManager.GetActiveScene().name == "Stage6" ||
            SceneManager.GetActiveScene().name == "Stage5" ||
            SceneManager.GetActiveScene().name == "Stage1")
        {
            instText.SetActive(false);
        }
        yield return new WaitForSeconds(1f);
        // The clip check stops repeated fail paths from restarting the fail music.
        if (soundManager.ins.audiBG.clip != soundManager.ins.failBgSound)
        {
            soundManager.ins.playFailBgSound();
        }
        gameManager.ins.failBox.SetActive(true);

    }

    /// <summary>
    /// failAdPending limits the interstitial to one per scene load, however many fail paths fire.
    /// </summary>
    void ads()
    {
        if(failAdPending)
        {
            failAdPending = false;
            Android_Unity_Ads.ChaPing_Id = 1000;
            Android_Unity_Ads.ChaPingShow();
            
        }

    }

    /// <summary>
    /// Path cannon sequence: 0.3 s, then vibration, then 0.65 s later the effect plays and pathHold
    /// starts the movement toward the next waypoint.
    /// </summary>
    IEnumerator hold()
    {
        yield return new WaitForSeconds(0.3f);
        firePS.transform.position = transform.position;
        firePS.transform.rotation = transform.rotation;
        heldCannon.GetComponent<Animator>().Play("cannonDefineVibrat");
        yield return new WaitForSeconds(0.65f);
         firePS.GetComponentInChildren<ParticleSystem>().Play(true);
        pathHold = true;
        anim.Play("fireAndFly");
   
    }

    /// <summary>
    /// A cannon catches the dragon only while blockerFlag is false; each catch snaps the pose,
    /// stores heldCannon, adds to scorePoint and clears fireOnce.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "pathCannon" && !blockerFlag)
        {
            pathHold = false;
            pathHold2 = true;
            transform.position = col.gameObject.transform.position;
            transform.rotation = col.gameObject.transform.rotation;
            heldCannon = col.gameObject;
            // The body is not made kinematic here; gravity is off and the velocities are zeroed,
            // so MoveTowards in Update alone moves it.
            rb.useGravity = false;
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;
            // The name must parse as an integer or int.Parse throws; a cannon named "2" sends the
            // dragon toward path[3].
            pathInt = int.Parse(col.gameObject.transform.name);
            pathInt = pathInt+1;
            StartCoroutine(hold());
            
            scorePoint++;
            heldCannon.GetComponent<Animator>().Play("cannonReceive");
            anim.Play("cannon");
            definePathAnime = false;
            soundManager.ins.playAutoFire();
            fireOnce = false;

        }
        // Static cannons do not parent the dragon, so it stays in world space.
        if (col.gameObject.tag == "cannonStatic" && !blockerFlag)
        {
            transform.position = col.gameObject.transform.position;
            transform.rotation = col.gameObject.transform.rotation;
            rb.isKinematic = true;
            pathHold = false;
            pathHold2 = false;
            heldCannon = col.gameObject;
            scorePoint++;
            // Disabling the collider keeps the cannon from catching the dragon again as it fires
            // out.
            heldCannon.GetComponent<BoxCollider>().enabled = false;
            heldCannon.GetComponent<Animator>().Play("cannonReceive");
            anim.Play("cannon");
            fireOnce = false;
        }
        if (col.gameObject.tag == "moveCannon" && !blockerFlag)
        {
            transform.position = col.gameObject.transform.position;
            transform.rotation = col.gameObject.transform.rotation;
            transform.localScale=new Vector3(1f, 1f, 1f);
            rb.isKinematic = true;
            heldCannon = col.gameObject;
            // Parenting makes the dragon ride with the moving cannon until a launch unparents it.
            gameObject.transform.parent = heldCannon.transform;
            pathHold = false;
            pathHold2 = false;
            scorePoint++;
            heldCannon.GetComponent<BoxCollider>().enabled = false;
            heldCannon.GetComponent<Animator>().Play("cannonReceive");
            anim.Play("cannon");
            fireOnce = false;
        }
        if (col.gameObject.tag == "rotateCannon" && !blockerFlag)
        {
            transform.position = col.gameObject.transform.position;
            transform.rotation = col.gameObject.transform.rotation;
            rb.isKinematic = true;
            heldCannon = col.gameObject;
            gameObject.transform.parent = heldCannon.transform;
            pathHold = false;
            pathHold2 = false;
            scorePoint++;
            heldCannon.GetComponent<BoxCollider>().enabled = false;
            heldCannon.GetComponent<Animator>().Play("cannonReceive");
            anim.Play("cannon");
            fireOnce = false;
        }
        if (col.gameObject.tag == "clickRotateCannon" && !blockerFlag)
        {
            transform.position = col.gameObject.transform.position;
            transform.rotation = col.gameObject.transform.rotation;
            rb.isKinematic = true;
            heldCannon = col.gameObject;
            gameObject.transform.parent = heldCannon.transform;
            pathHold = false;
            pathHold2 = false;
            scorePoint++;
            // Switches input to hold-to-aim; this cannon's collider stays enabled.
            clickRotate = true;
            heldCannon.GetComponent<Animator>().Play("cannonReceive");
            anim.Play("cannon");
            fireOnce = false;
        }
        if (col.gameObject.tag == "targetCannon" && !blockerFlag)
        {
            transform.position = col.gameObject.transform.position;
            transform.rotation = col.gameObject.transform.rotation;
            heldCannon = col.gameObject;
            rb.isKinematic = true;
            pathHold = false;
            pathHold2 = false;
            targetCannonFlag = true;
            StartCoroutine(ReachAtTarget());
            scorePoint++;
            // Unlocks the next level only when this is the highest unlocked one: with OpenLevelNo
            // 3 and loadlevelno 3 it becomes 4, while replaying level 2 leaves 3.
            if (openLevel.loadlevelno == PlayerPrefs.GetInt("OpenLevelNo"))
            {
                PlayerPrefs.SetInt("OpenLevelNo", PlayerPrefs.GetInt("OpenLevelNo") + 1);
            }

            heldCannon.GetComponent<Animator>().Play("cannonReceive");
            anim.Play("cannon");

        }

        if (col.gameObject.tag == "slowStart")
        {
            // Runs at a fifth of normal speed, which also stretches every WaitForSeconds in the
            // coroutines fivefold.
            Time.timeScale = 0.2f;
            anim.Play("birdIdel");
        }

        if(col.gameObject.tag=="slowEnd")
        {
            Time.timeScale = 1f;
        }

        // Unlike the out-of-band fail, this keeps the current velocity and lets the body fall.
        if (col.gameObject.tag == "boundry")
        {
            blockerFlag = true;
            this.gameObject.transform.parent = null;
            heldCannon = null;
            rb.isKinematic = false;
            soundManager.ins.playBlockHit();
            StartCoroutine(holdFailedBox());
            ads();


        }
        if (col.gameObject.tag == "skateEnable")
        {
           
            print("hiii.............................");
        }

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "blocker")
        {
            // Bounce mode mirrors the z angle, so 30 degrees becomes 150, and relaunches with the
            // same impulse.
            if (gameManager.bounceBody)
            {
                rb.velocity = Vector3.zero;
                rb.angularVelocity = Vector3.zero;
                transform.eulerAngles = new Vector3(0, 0, 180 - transform.eulerAngles.z);
                rb.AddForce(transform.right * force, ForceMode.Impulse);
            }
            else
            {
                blockerFlag = true;
                this.gameObject.transform.parent = null;
                heldCannon = null;
                anim.StopPlayback();
                // Without bounce the dragon freezes in place, hides child 1 of child 0, and starts
                // the fail flow.
                rb.isKinematic = true;
                transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                soundManager.ins.playBlockHit();
                StartCoroutine(holdFailedBox());
                ads();
            }
        }
    }
   
}
