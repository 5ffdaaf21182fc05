/*
 * Simulates a pet cat's needs and movement. Start restores the name, skin, stats, position and
 * progress from PlayerPrefs and puts on the saved hat. Update runs every frame and does several
 * things in turn: it levels the cat up, handles mouse play and petting, decays or restores the
 * needs, and steers a NavMeshAgent between waypoints. The blocks share myTarget, and a later block
 * in the same frame can replace the target an earlier block chose. The tag of the current target
 * (Basin, Toilet or Pole) decides which service block runs.
 */
using UnityEngine;

public class KittyAI : MonoBehaviour {
	
	public GameObject[] effects;
	public bool canPlay;
	public bool canMeow;
	public AudioClip[] kittySounds;
	public string catName;
	public GameObject catMesh;
	public Material[] catSkin;
	/// <summary>
	/// Index into catSkin, read from the "CatSkin" key; it must stay within the bounds of catSkin.
	/// </summary>
	public int catSkinNum;
	
	/// <summary>
	/// The basin and toilet flags gate eating and toilet use. Update only ever sets them to false,
	/// and swaps the interItems renderers to match.
	/// </summary>
	public bool isBasinFull;
	public bool isToiletClear;
	public bool isPoleFixed;
	
	/// <summary>
	/// Roles by index: 0 is the roaming or click point, 1 is chosen when hungry, 2 for claws, 3 for
	/// low endurance, 4 for the toilet, and 5 carries the Toy component.
	/// </summary>
	public Transform[] myWaypoint;
	public GameObject myTarget;
	private NavMeshAgent navMA;
	private Animator anim;
	private int randomNum;
	
	/// <summary>
	/// Needs work on a scale that tops out at 100. A value of 20 or below triggers a need, and play
	/// requires satiety and endurance of at least 21.
	/// </summary>
	public float satiety;
	public float happiness;
	public float endurance;
	public float toilet;
	public float sharpClaws;
	
	public bool sleeping;
	public bool crying;
	public bool eating;
	public bool sharping;
	public bool toileting;
	public bool wantToPlay;	
	
	/// <summary>
	/// While true, the play block chases waypoint 5 instead of waypoint 0. Update clears it once
	/// the cat gets within 0.7 of the toy.
	/// </summary>
	public bool haveToy;
	private Toy toyGO;
	
	public GameObject[] interItems; 
	
	//stats
	public int curExp;
	public int catLevel = 1;
	public int stars;
    /// <summary>
    /// Experience needed for the next level. It grows by 20% per level and is rounded to a whole
    /// number.
    /// </summary>
    public float nextExp = 100;
	
	//hats
	public Transform hatSlot;
	private GameObject curHat;
	public GameObject[] hatModels;
	private int hatModelNum;
	
	
	void Start () 
	{
		// PlayerPrefs returns 0 or an empty string for missing keys, so a fresh save starts with
		// every stat at zero, skin 0 and position at the origin.
		catSkinNum = PlayerPrefs.GetInt("CatSkin");
		catName = PlayerPrefs.GetString("CatName");
		
		satiety = PlayerPrefs.GetFloat("Satiety");
		happiness = PlayerPrefs.GetFloat("Happiness");
		endurance = PlayerPrefs.GetFloat("Endurance");
		transform.position = new Vector3(PlayerPrefs.GetFloat("PosX"), PlayerPrefs.GetFloat("PosY"), PlayerPrefs.GetFloat("PosZ"));
		
		catLevel = PlayerPrefs.GetInt("CatLevel");
		curExp = PlayerPrefs.GetInt("CurExp");
		nextExp = PlayerPrefs.GetFloat("NextExp");
		stars = PlayerPrefs.GetInt("Stars");
		
		catMesh.renderer.material = catSkin[catSkinNum];
		
		anim = GetComponent<Animator>();
		navMA = GetComponent<NavMeshAgent>();
		// Cached so that catching the toy can disable it and collect its toyExp.
		toyGO = myWaypoint[5].gameObject.GetComponent<Toy>();
		ApplyChanges();
		
		// These clamps run after the loads, so a missing or zero save still gets nextExp 100 and
		// catLevel 1.
		if(nextExp <= 99)
			nextExp = 100.0f;
		
		if(catLevel <= 0)
			catLevel = 1;
	}
	
	
	void Update ()
	{ 
		// At most one level per frame, and curExp is reset to 0, so any surplus is dropped.
		// Example: nextExp goes 100 → 120 → 144 → 172.8, which rounds to 173.
		if(curExp >= nextExp)
        {
            catLevel++;
            curExp = 0;
            nextExp = (nextExp * 1.2f);
            nextExp = Mathf.RoundToInt(nextExp); 
			
			GameObject tempLevel;
            tempLevel = (GameObject)Instantiate(effects[1], this.transform.position, this.transform.rotation);
			// Parented to the cat so the level-up effect follows it.
			tempLevel.transform.parent = this.transform;
			audio.clip = kittySounds[2];
			audio.Play();
        }
		
		
		// Holding the button in play mode moves waypoint 0 to the clicked point and adds 5
		// happiness per second. Hits on Player-tagged colliders are left to the petting block
		// below, so the two blocks never both add happiness in the same frame.
		if(Input.GetMouseButton(0) && !haveToy && wantToPlay && satiety >= 21 && endurance >= 21)
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	  		myTarget = myWaypoint[0].gameObject;
	 
			RaycastHit hit;
	  		if (Physics.Raycast(ray, out hit, 100)) 
			{
	 			if(hit.collider.tag != "Player")
				{
					myWaypoint[0].transform.position = hit.point;
					navMA.destination = myTarget.transform.position;
					anim.Play("A_run");
					happiness += 5f * Time.deltaTime;
				}
			}
		}
		
		
		if(Input.GetMouseButton(0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
	  		if (Physics.Raycast(ray, out hit, 100)) 
			{
	 			if(hit.collider.tag == "Player")
				{
					// Petting: emission of effects[2] is on only while the button is held over a
					// Player-tagged collider. A miss of the ray leaves the emission as it was.
					effects[2].particleSystem.enableEmission = true;
					happiness += 5f * Time.deltaTime;
				}
				else
				{
					effects[2].particleSystem.enableEmission = false;
				}
			}
		}
		else
		{
			effects[2].particleSystem.enableEmission = false;
		}
		
		
		if(Input.GetMouseButtonUp(0) && !haveToy && wantToPlay && satiety >= 21 && endurance >= 21)
		{
			// Snapping waypoint 0 onto the cat puts it within 0.2, so the play block picks a fresh
			// random point on the next frame.
			myWaypoint[0].transform.position = transform.position;
		}
		
		
		if(wantToPlay && satiety >= 21 && endurance >= 21)
		{
			if(!haveToy)
			{
				myTarget = myWaypoint[0].gameObject;
				float distance = Vector3.Distance(transform.position, myTarget.transform.position);
				if(distance > 0.2f)
				{
					navMA.destination = myTarget.transform.position;
					anim.Play("A_run");
				}
				else
				{
					// Random.Range(0, 2) with ints returns 0 or 1, choosing between two
					// rectangular roaming areas.
					int nowPlace = Random.Range(0,2);
					if(nowPlace == 0)
					{
						myWaypoint[0].transform.position = new Vector3(Random.Range(-4.0f,5.5f),0,Random.Range(4,-8));
					}
					else
					{
						myWaypoint[0].transform.position = new Vector3(Random.Range(10, 15),0,Random.Range(9,-5));
					}
				}
			}
			else
			{
				// Chasing the toy adds 6 happiness per second. Reaching it pays 10 stars plus
				// toyExp rounded, parks waypoint 5 at (-7, 0, -7), disables the toy and zeroes its
				// experience.
				myTarget = myWaypoint[5].gameObject;
				float distance = Vector3.Distance(transform.position, myTarget.transform.position);
				if(distance > 0.7f)
				{
					happiness += 6f * Time.deltaTime;
					navMA.destination = myTarget.transform.position;
					anim.Play("A_run");
				}
				else
				{
					haveToy = false;
					audio.clip = kittySounds[1];
					audio.Play();
					myTarget = myWaypoint[0].gameObject;
					myWaypoint[0].transform.position = new Vector3(Random.Range(-4.0f,5.5f),0,Random.Range(4,-8));
					myWaypoint[5].transform.position = new Vector3(-7,0,-7);
					toyGO.navMA.enabled = false;
					toyGO.enabled = false;
					toyGO.toyExpCounter = false;
					stars += 10;
					curExp += Mathf.RoundToInt(toyGO.toyExp);
					toyGO.toyExp = 0.0f;
					Instantiate(effects[0], transform.position, transform.rotation);
				}
			}
			
		}
		
		
		// While asleep, endurance rises by 8 per second. For example, going from 19 to 100 takes
		// about 10 seconds; waking then gives 30 experience and returns the cat to play mode.
		if(sleeping)
		{
			endurance += 8.0f * Time.deltaTime;
			satiety -= 2.0f * Time.deltaTime;
			toilet -= 3.0f * Time.deltaTime;
			sharpClaws -= 0.5f * Time.deltaTime;
			happiness += 0.5f * Time.deltaTime;
			
			if(endurance >= 100)
			{
				curExp += 30;
				sleeping = false;
				wantToPlay = true;
				Instantiate(effects[0], transform.position, transform.rotation);
			}
		}
		else
		{
			// Happiness is capped at 100 only in this branch. No stat is floored at zero, so the
			// needs can drop below it.
			satiety -= 1.5f * Time.deltaTime;
			happiness -= 1f * Time.deltaTime;
			endurance -= 0.5f * Time.deltaTime;
			toilet -= 1.25f * Time.deltaTime;
			sharpClaws -= 1f * Time.deltaTime;
			
			if(happiness >= 100)
			{
				happiness = 100;
			}
		}
		
		
		// Endurance below 20 sends the cat to waypoint 3 unless another need is being served.
		// Within 0.8 of it the cat stops and sleeps, and sleeping then raises endurance past the
		// threshold.
		if(endurance < 20 && !eating && !toileting && !sharping && !crying)
		{
			wantToPlay = false;
			myTarget = myWaypoint[3].gameObject;
			float distance = Vector3.Distance(transform.position, myTarget.transform.position);
			if(distance > 0.8f)
			{
				navMA.destination = myTarget.transform.position;
				anim.Play("A_run");
			}
			else
			{
				navMA.destination = transform.position;
				anim.Play("C_idle");
				sleeping = true;
			}	
		}
		
		
		// Only picks the target. Movement and eating happen in the Basin block, which relies on
		// waypoint 1 carrying the "Basin" tag.
		if(satiety <= 20 && endurance > 20 && !sleeping && !sharping && !toileting && !crying)
		{
			wantToPlay = false;
			myTarget = myWaypoint[1].gameObject;
		}
		
		
		if(myTarget != null && myTarget.tag == "Basin") 
		{
			float distance = Vector3.Distance(transform.position, myTarget.transform.position);
			if(distance > 0.7f)
			{
				navMA.destination = myTarget.transform.position;
				anim.Play("A_run");
			}
			else
			{
				transform.LookAt(myTarget.transform);
				// An empty basin leaves the cat crying beside it. A full one adds 8 satiety per
				// second, so going from 20 to 100 takes 10 seconds, and finishing pays 10
				// experience and empties the basin.
				if(isBasinFull)
				{
					navMA.destination = transform.position;
					satiety += 8f * Time.deltaTime;
					toilet += 0.5f * Time.deltaTime;
					eating = true;
					
					if(satiety >= 100)
					{
						curExp += 10;
						isBasinFull = false;
						canPlay = true;
						crying = false;
						satiety = 100;
						eating = false;
						wantToPlay = true;
						Instantiate(effects[0], transform.position, transform.rotation);
					}
					else
					{
						anim.Play("A_eat");
					}
				}
				else
				{
					navMA.destination = transform.position;
					crying = true;
				}
			}
		}
		
		
		if(toilet <= 30 && endurance > 20 && satiety > 20 && !sleeping && !eating && !sharping && !crying)
		{
			wantToPlay = false;
			myTarget = myWaypoint[4].gameObject;
		}
		
		
		if(myTarget != null && myTarget.tag == "Toilet") 
		{
			// Reassigned because the tag check passes for any Toilet-tagged target. Using the
			// toilet adds 12 per second, about 6 seconds to go from 30 to 100.
			myTarget = myWaypoint[4].gameObject;
			float distance = Vector3.Distance(transform.position, myTarget.transform.position);
			if(distance > 0.7f)
			{
				navMA.destination = myTarget.transform.position;
				anim.Play("A_run");
			}
			else if(isToiletClear)
			{
				navMA.destination = myTarget.transform.position;
				toilet += 12f * Time.deltaTime;
				toileting = true;
				
				if(toilet >= 100)
				{
					curExp += 10;
					isToiletClear = false;
					canPlay = true;
					crying = false;
					wantToPlay = true;
					toileting = false;
					toilet = 100;
					Instantiate(effects[0], transform.position, transform.rotation);
				}
				else
				{
					anim.Play("B_idle");
				}
			}
			else
			{
				navMA.destination = transform.position;
				crying = true;
			}
		}
		
		
		// Claw sharpening needs no item flag. At 20 per second, going from 20 to 100 takes 4
		// seconds.
		if(sharpClaws <= 20 && endurance > 20 && satiety > 20 && !sleeping && !toileting && !eating && !crying)
		{
			wantToPlay = false;
			myTarget = myWaypoint[2].gameObject;
		}
		
		
		if(myTarget != null && myTarget.tag == "Pole") 
		{
			myTarget = myWaypoint[2].gameObject;
			float distance = Vector3.Distance(transform.position, myTarget.transform.position);
			// The pole uses a wider stopping distance of 1, against 0.7 for the basin and toilet.
			if(distance > 1)
			{
				navMA.destination = myTarget.transform.position;
				anim.Play("A_run");
			}
			else
			{
				transform.LookAt(myTarget.transform);
				navMA.destination = transform.position;
				sharpClaws += 20f * Time.deltaTime;
				sharping = true;
				
				if(sharpClaws >= 100)
				{
					curExp += 10;
					canPlay = true;
					crying = false;
					wantToPlay = true;
					sharpClaws = 100;
					sharping = false;
					Instantiate(effects[0], transform.position, transform.rotation);
					}
					else
					{
					anim.Play("A_nail_pole_idle");
				}
			}
		}
		
		
		if(crying)
		{
			// canPlay limits A_cry to one start per crying spell. Each finished need sets canPlay
			// back to true.
			if(canPlay)
			{
				anim.Play("A_cry");
				canPlay = false;
			}
			
			// canMeow is armed while the animator is in AtoB or B_idle0. The meow then plays once
			// when the state reaches A_cry or B_cry, giving one meow per cycle.
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("AtoB") || anim.GetCurrentAnimatorStateInfo(0).IsName("B_idle0"))
			{
				canMeow = true;
			}
			
			if(canMeow)
			{
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("A_cry") || anim.GetCurrentAnimatorStateInfo(0).IsName("B_cry"))
				{
					audio.clip = kittySounds[0];
					audio.Play();
					canMeow = false;
				}
			}
		}
		
		// Shows interItems[0] while the toilet is not clear; this block never hides it.
		if(!isToiletClear)
		{
			interItems[0].renderer.enabled = true;
		}
		
		if(!isBasinFull)
		{
			// Items 1 and 2 are shown alternately: 1 while the basin is full, 2 while it is empty.
			interItems[1].renderer.enabled = false;
			interItems[2].renderer.enabled = true;
		}
		else
		{
			interItems[1].renderer.enabled = true;
			interItems[2].renderer.enabled = false;
		}
	}
	
	
	/// <summary>
	/// Public so the hat can be re-applied after a new "HatNum" is stored; Start calls it once. The
	/// old hat is destroyed and the new one is parented to hatSlot so it follows the cat.
	/// </summary>
	public void ApplyChanges()
	{
		hatModelNum = PlayerPrefs.GetInt("HatNum");
		Destroy(curHat);
		curHat = (GameObject)Instantiate(hatModels[hatModelNum], hatSlot.transform.position, hatSlot.transform.rotation);
		curHat.transform.parent = hatSlot.transform;
	}
}
