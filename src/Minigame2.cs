using UnityEngine;

public class Minigame2 : MonoBehaviour {
	
	public float timeC;
	public float speedInc;
	public int randomInt;
	public GameObject[] gameBoard;
	public Material[] mats;
	public static int score;
	public static int highScore;
	public static float gameTimer;
	public GameObject gc;
	public GameObject curObject;
	public float objectSpeed;
	private GameCore GC;
	
	public GUISkin skin;
	// Use this for initialization
	void Start () {
		speedInc = 10f;
		gc = GameObject.FindGameObjectWithTag ("GameCore");
		GC = gc.GetComponent<GameCore> ();
		timeC = 0;
		gameTimer = 10;
		score = 0;
		highScore = PlayerPrefs.GetInt ("Minigame2HS");
		objectSpeed = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		// gameTimer drains at twice objectSpeed, so the game clock speeds up as the game goes on.
		// At 0.5 it runs in real seconds.
		gameTimer -= Time.deltaTime * objectSpeed * 2;
		timeC -= Time.deltaTime * objectSpeed * 2;
		speedInc -= Time.deltaTime * objectSpeed;
		//Тут мы переключаем головы по тегам 
		if (timeC <= 0) {
			// Random.Range(0,9) returns 0..8, so gameBoard must hold 9 holes.
			randomInt = Random.Range(0,9);
			curObject = gameBoard[randomInt];
			// If the picked hole already has a mouse, one more pick is made. That pick can land on
			// a mouse again, so a turn may add no new mouse.
			if(curObject.tag == "MG_Mouse") {
				randomInt = Random.Range(0,9);
				curObject = gameBoard[randomInt];
				curObject.tag = "MG_Mouse";
				gameBoard[randomInt].renderer.sharedMaterial = mats[1];
			} else {
				curObject.tag = "MG_Mouse";
				gameBoard[randomInt].renderer.sharedMaterial = mats[1];
			}
			timeC = 2;
		}
		//Тут мы апаем скорость
		if (speedInc <= 0) {
			objectSpeed += 0.2f;
			speedInc = 10f;
		}
		//Как только у игрока заканчиваются секунды, запускаем скрипт
		if (gameTimer <= 0) {
			GC.miniGames = false;
			GC.gameInProgress = false;
			GC.KA.gameObject.SetActive(true);
			Destroy (GC.curMG);
			GC.cameraPos = 0;
			GC.catCamera.transform.rotation = Quaternion.Euler (65, 0, 0);

			if (score > highScore) {
				PlayerPrefs.SetInt ("Minigame2HS", score);
			}
		}


		//тут задается функция, что бы метить новый объект и трогой старый
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition); 
			RaycastHit hit;
			//Если с чем то столкнули, то делаем селекцию объекта по имени тег
			if(Physics.Raycast(ray, out hit, 100f)) {
				if (hit.transform.gameObject.tag == "MG_Mouse") {
					hit.transform.gameObject.tag = "MG_Hole";
					score ++;
					// A hit adds 3 to the timer.
					gameTimer += 3;
					hit.transform.gameObject.renderer.sharedMaterial = mats[0];
				} else if (hit.transform.gameObject.tag == "MG_Hole") {
					gameTimer --;
				}

			}
		}
	}
	
	void OnGUI() {
		GUI.skin = skin;
		
		GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.15f, Screen.width * 0.3f, Screen.height * 0.8f), LManager.miniGame[4] +  Mathf.RoundToInt(gameTimer) + "\n" + LManager.miniGame[1] + highScore + "\n" + LManager.miniGame[2] + score + 
		           "\n\n\n\n\n\n\n\n" + LManager.miniGame[5]);
	}
}
