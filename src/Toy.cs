/*
 * Drives a NavMeshAgent toward a target object and, on arrival, moves that target to a random
 * point in one of two areas. It also keeps the saved toy model as a child of this object.
 */
using UnityEngine;

public class Toy : MonoBehaviour {

	public GameObject myTarget;
	public GameObject[] toys;
	public GameObject curToy;
	public NavMeshAgent navMA;
	public float toyExp;
	public bool toyExpCounter;
	int toyNum;

	// Use this for initialization
	void Start () {
		// Update stays off until something re-enables this component, but the rest of Start still
		// runs.
		enabled=false;
		navMA=GetComponent<NavMeshAgent>();
		Destroy (curToy);
		curToy=Instantiate(toys[toyNum],transform.position,transform.rotation)as GameObject;
		curToy.transform.parent=transform;
		// Replaces the index-0 toy that was just made with the one saved under ToyNum.
		ApplyToy();
	}
	
	// Update is called once per frame
	void Update () {
	
		float distance=Vector3.Distance(transform.position,myTarget.transform.position);

		if(distance>0.2){

			// Adds 2 per second while flagged; the check runs before adding, so it can pass 15 by
			// one frame's step.
			if(toyExpCounter && toyExp<15)
				toyExp+=Time.deltaTime*2;
			navMA.destination=myTarget.transform.position;

		}else{

			// The integer overload excludes the upper bound, so this yields 0 or 1.
			int nowPlace=Random.Range(0,2);
			if(nowPlace==0){
				myTarget.transform.position=new Vector3(Random.Range(-4.0f,5.5f),0,Random.Range(4,-8));
			}else{
				myTarget.transform.position=new Vector3(Random.Range(10,15),0,Random.Range(9,-5));
			}

		}
	}

	public void ApplyToy(){
		toyNum=PlayerPrefs.GetInt("ToyNum");
		Destroy (curToy);
		curToy=Instantiate(toys[toyNum],transform.position,transform.rotation)as GameObject;
		curToy.transform.parent=transform;
	}
}
