/*
 * Runs a second, simpler cat that wanders, eats at the basin and walks to a Player-tagged target.
 * It shares the basin through the first cat's KittyAI.isBasinFull. The tag of myTarget picks which
 * block runs each frame. Eating is ended by the StopEating coroutine after a fixed delay rather
 * than by a rising stat.
 */
using UnityEngine;
using System.Collections;

public class KittyAI_2 : MonoBehaviour {
	
	public AudioClip nya;
	
	public GameObject catMesh;
	public Material[] catSkin;
	
	public Transform[] myWaypoint;
	public GameObject myTarget;
	private NavMeshAgent navMA;
	private Animator anim;
	
	public float satiety;
	public bool eating;
	public int catSkinNum;
	
	public bool wantPlay;
	
	public GameObject kitty;
	private KittyAI KA;
	
	
	void Start () 
	{
		// The component disables itself, so Update does not run until it is enabled again. The
		// component lookups below still run.
		this.enabled = false;
		wantPlay = true;
		
		catMesh.renderer.material = catSkin[catSkinNum];
		anim = GetComponent<Animator>();
		navMA = GetComponent<NavMeshAgent>();
		KA = kitty.GetComponent<KittyAI>();
	}
	
	
	void Update () 
	{
		if(satiety >= 21)
		{
			// Wandering runs at satiety 21 or more whatever the target is. Reaching within 0.2 of
			// myTarget re-rolls waypoint 0, which moves the cat only when myTarget is waypoint 0.
			float distance = Vector3.Distance(transform.position, myTarget.transform.position);
			if(distance > 0.2f)
			{
				navMA.destination = myTarget.transform.position;
				anim.Play("A_run");
			}
			else
			{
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
		
		if(satiety <= 20)
		{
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
				navMA.destination = transform.position;
				anim.Play("A_eat");
				// One meal at a time: the coroutine starts on the first frame at the bowl.
				if(!eating)
				{
					eating = true;
					StartCoroutine(StopEating(4.0f));
				}
			}
		}
		
		if(myTarget != null && myTarget.tag == "Player") 
		{
			float distance = Vector3.Distance(transform.position, myTarget.transform.position);
			if(distance > 1)
			{
				navMA.destination = myTarget.transform.position;
				anim.Play("A_run");
			}
			else
			{
				// Within 1 of the Player target, the cat meows once and heads to waypoint 2.
				audio.clip = nya;
				audio.Play();
				wantPlay = false;
				myTarget = myWaypoint[2].gameObject;
			}
		}
		
		if(myTarget.tag == "sleepPoint")
		{
			float distance = Vector3.Distance(transform.position, myTarget.transform.position);
			if(distance > 0.2f)
			{
				navMA.destination = myTarget.transform.position;
				anim.Play("A_run");
			}
			else
			{
				// Arriving within 0.2 of the sleep point sets wantPlay back to true.
				wantPlay = true;	
			}
		}
		
	}
	
		/// <summary>
		/// After waitTime seconds, refills satiety, empties the shared basin of the first cat and
		/// sends this cat to waypoint 2.
		/// </summary>
		IEnumerator StopEating(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		satiety = 100.0f;
		eating = false;
		KA.isBasinFull = false;
		myTarget = myWaypoint[2].gameObject;
	}
}
