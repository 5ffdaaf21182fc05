using UnityEngine;
using System.Collections;

public class SelfDestroy : MonoBehaviour {
	
	//За какое время обьект сам уничтожится
	public float killTime;

	// Use this for initialization
	void Start () {
		// killTime is read once at Start, so changing it later has no effect.
		StartCoroutine (KillMe(killTime));
	}
	
	IEnumerator KillMe(float waitTime){
		yield return new WaitForSeconds (waitTime);
		Destroy (gameObject);
	}
}
