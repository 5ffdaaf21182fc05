/*
 * Runs a tap minigame: objects are spawned from its own position at a rate set by objectSpeed,
 * fall as Minigame_MO children, and are scored when tapped. Tapping a fish adds a point; tapping
 * an apple, or letting a fish reach the destroyer, costs a life. At zero lives it hands control
 * back to GameCore and saves the high score.
 */
using UnityEngine;

public class Minigame1 : MonoBehaviour {

	public float timeC;
	public float speedInc;
	public int randomInt;
	public GameObject[] gameE;
	public static int score;
	public static int highScore;
	/// <summary>
	/// Static so Minigame_MO can take a life when a fish reaches the destroyer.
	/// </summary>
	public static int lives;
	public GameObject gc;
	public Minigame_MO mMO;
	public float objectSpeed;
	private GameCore GC;

	public GUISkin skin;
	// Use this for initialization
	void Start () {
		speedInc = 10f;
		gc = GameObject.FindGameObjectWithTag ("GameCore");
		GC = gc.GetComponent<GameCore> ();
		// Starting at 0 makes the first object spawn on the first frame.
		timeC = 0;
		lives = 3;
		score = 0;
		highScore = PlayerPrefs.GetInt ("Minigame1HS");
		objectSpeed = 0.6f;
	}
	
	// Update is called once per frame
	void Update () {
		// With the reset to 2, objects spawn every 1/objectSpeed seconds, about 1.67 s at 0.6.
		timeC -= Time.deltaTime * objectSpeed * 2;
		speedInc -= Time.deltaTime * objectSpeed;
		//Тут мы ставим объекты в зависимости от времени
		if (timeC <= 0) {
			randomInt = Random.Range(0,100);
			// Range gives 0–99, so 31 of 100 draws pick gameE[0].
			if(randomInt <= 30) {
				GameObject clone = (GameObject)Instantiate (gameE[0], transform.position, transform.rotation);
				mMO = clone.GetComponent<Minigame_MO>();
				mMO.speed = objectSpeed;
				clone.transform.parent = transform;
			} else {
				GameObject clone = (GameObject)Instantiate (gameE[1], transform.position, transform.rotation);
				mMO = clone.GetComponent<Minigame_MO>();
				mMO.speed = objectSpeed;
				clone.transform.parent = transform;
			}
			timeC = 2;
		}
		//Тут мы апаем скорость
		if (speedInc <= 0) {
			objectSpeed += 0.2f;
			speedInc = 10f;
		}
		//Как только у игрока заканчиваются жизни, запускаем скрипт
		if (lives <= 0) {
			GC.miniGames = false;
			GC.gameInProgress = false;
			GC.KA.gameObject.SetActive(true);
			Destroy (GC.curMG);
			GC.cameraPos = 0;
			GC.catCamera.transform.rotation = Quaternion.Euler (65, 0, 0);

			if (score > highScore) {
				PlayerPrefs.SetInt ("Minigame1HS", score);
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			//Запускаем луч в месте нажатия
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); 
			RaycastHit hit;
			//Если с чем то столкнули, то делаем селекцию объекта по имени тег
			if(Physics.Raycast(ray, out hit, 100f)) {
				if (hit.transform.gameObject.tag == "MG_fish") {
					score ++;
					Destroy(hit.transform.gameObject);
				}
				if (hit.transform.gameObject.tag == "MG_apple") {
					lives--;
					Destroy(hit.transform.gameObject);
				}
			}
		}
	}

	void OnGUI() {
		GUI.skin = skin;

		GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.15f, Screen.width * 0.3f, Screen.height * 0.8f), LManager.miniGame[0] + lives + "\n" + LManager.miniGame[1] + highScore + "\n" + LManager.miniGame[2] + score + 
		           "\n\n\n\n\n\n\n\n" + LManager.miniGame[3]);
	}
}
