using UnityEngine;

public class Minigame_MO : MonoBehaviour {
	
	public float speed;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Moves down in local space, so the spawner's rotation sets the direction of fall.
		transform.Translate (0, -speed * Time.deltaTime , 0);
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Destroyer") {
			// A fish that reaches the Destroyer costs a life. An apple that reaches it costs
			// nothing.
			if(gameObject.tag == "MG_fish") {
				Minigame1.lives -= 1;
				Destroy (gameObject);
			} if (gameObject.tag == "MG_apple") {
				Destroy (gameObject);
			}
		}
	}
}
