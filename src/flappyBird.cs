/*
 * Moves the player right at a fixed speed while the shared pause flag is off. Taps that hit a
 * collider tagged button launch it and then kick it upward. Picked-up coins count toward the run
 * and are added to the saved coin total. Hitting a blocker stops the run, sets the static end flag
 * and, two seconds later, shows the fail box.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class flappyBird : MonoBehaviour {

	public GameObject failBox;
	public GameObject CoinText;
	public GameObject hitPS;

	Rigidbody rb;

	private Animator anim;

	float speed;

	int coinCollect;

	public static bool endFlag=false;

	int tap;

	bool once;

	Ray ray;

	RaycastHit hit;

	public Text totalCoin;
	public Text earnedCoin;

	public float rot;

	void Start () {

		rb=GetComponent<Rigidbody>();

		// Kinematic until the first tap, so the bird hangs in place before play starts.
		rb.isKinematic=true;

		anim=transform.GetChild(0).GetComponent<Animator>();

		// The static flag keeps its value across scene loads, so it is cleared for each new run.
		endFlag=false;

	}

	IEnumerator Hold(){

		yield return new WaitForSeconds(2f);
		failBox.SetActive(true);

		Android_Unity_Ads.ChaPing_Id=1000;
		Android_Unity_Ads.ChaPingShow();

	}

	void Update () {

		if(flappyManager.pauseFlag==false){

			transform.Translate(speed* Time.deltaTime,0,0);

			if(Input.GetMouseButtonDown(0)&&endFlag==false){//smartphone input

				ray=Camera.main.ScreenPointToRay(Input.mousePosition);

				if(Physics.Raycast(ray,out hit,100f))
				{

					if(hit.collider!=null && hit.collider.gameObject.tag=="button" )
					{
						// The first tap enables physics, forward speed and the fly animation with
						// a smaller kick than later taps.
						if(tap==0){

							rb.isKinematic=false;

							speed=22;

							anim.enabled=true;
							anim.Play("fly");

							tap++;

							rb.velocity=Vector3.zero;
							rb.AddForce(new Vector3(0,800,0));
							flappyManager.ins.ButtonSound();

						}else{

							// Zeroing velocity first makes every kick give the same rise, however
							// fast the bird was falling.
							rb.velocity=Vector3.zero;
							rb.AddForce(new Vector3(0,1350,0));
							flappyManager.ins.ButtonSound();

						}

					}

				}

			}

			CoinText.GetComponent<Text>().text=coinCollect.ToString();
			totalCoin.text = PlayerPrefs.GetInt("coin").ToString();
			earnedCoin.text = coinCollect.ToString();
				
		}

		// The skybox turns only after the first tap and stops after a crash, because once is set
		// then.
		if(tap>=1&&flappyManager.pauseFlag==false&&once==false){

			RenderSettings.skybox.SetFloat("_Rotation",Time.time*15);

		}

	}

	void OnTriggerEnter(Collider col){
		

		if(col.gameObject.tag=="coin"){

			Destroy(col.gameObject);

			coinCollect += 1;

			// The saved total changes on each pickup, so coins are kept even when the run fails.
			PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")+1);

			print(coinCollect);

			flappyManager.ins.CoinSound();
		}

		if(col.gameObject.name=="destroyPlateform"){

			Destroy(col.gameObject.transform.parent.gameObject);

			print(coinCollect);


		}

	}

	void OnCollisionEnter(Collision col){

		// once keeps a second blocker contact from replaying the crash and starting Hold again.
		if(col.gameObject.tag=="blocker"&&once==false){

			speed = 0;
			endFlag=true;
			rb.isKinematic=true;

			Instantiate(hitPS,transform.position,Quaternion.identity);

			Destroy(transform.GetChild(0).gameObject);
			StartCoroutine(Hold());
			once=true;
			flappyManager.ins.BlastSound();
		}

	}


}
