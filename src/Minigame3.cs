using UnityEngine;
using System.Collections;

public class Minigame3 : MonoBehaviour {
	
	public GUISkin myGUI;
	//Это будущие звуки
	public AudioClip[] sounds;
	//Этот материал и скин кота
	public GameObject catMesh;
	public Material[] catSkin;
	//Этот инт отвечает за выбранный скин
	private int catSkinNum;
	//Вот это отвечает за формат кнопок
	private float buttonW;
	private float buttonH;
	//А это всякие переменные для них
	private int rightAnswer;
	private int myAnswer;
	public int[] answerOption;
	public bool canAswer;
	public int lives;
	public static int score;
	public static int highScore;
	//Глобал контроллер
	private GameObject gc;
	private GameCore GC;
	//Это аниматор нашего кота
	private Animator anim;

	// Use this for initialization
	void Start () {
		//Достаем аниматор кота
		anim = GetComponent<Animator> ();
		//Определяем переменные
		lives = 10;
		score = 0;
		gc = GameObject.FindGameObjectWithTag ("GameCore");
		GC = gc.GetComponent<GameCore> ();
		highScore = PlayerPrefs.GetInt ("Minigame3HS");
		catSkinNum = PlayerPrefs.GetInt ("CatSkin");
		catMesh.renderer.material = catSkin [catSkinNum];
		//Определяем поворот и размер кота
		transform.rotation = Quaternion.Euler (0, 180, 0);
		transform.localScale = new Vector3 (2, 2, 2);

		//Высчитываем размер кнопок
		buttonH = Screen.height * 0.18f;
		buttonW = Screen.width * 0.1f;

		//Высчитываем случайные переменные
		rightAnswer = Random.Range (1, 4);
		// Options are 0..28 indexes into LManager.catMind. The loops make the three indexes
		// distinct, so catMind needs at least 3 entries.
		answerOption [0] = Random.Range (0, 29);
		answerOption [1] = Random.Range (0, 29);
		answerOption [2] = Random.Range (0, 29);
		while (answerOption[1] == answerOption[0]) {
			answerOption[1] = Random.Range (0, 29);
		}
		while (answerOption[2] == answerOption[0] || answerOption[2] == answerOption[1]) {
			answerOption[2] = Random.Range (0, 29);
		}
		canAswer = true;
	}
	
	// Update is called once per frame
	void Update () {
		//Если лайвы закончились, то запускаем код
		if (lives <= 0) {
			GC.miniGames = false;
			GC.gameInProgress = false;
			GC.KA.gameObject.SetActive(true);
			Destroy (GC.curMG);
			GC.cameraPos = 0;
			GC.catCamera.transform.rotation = Quaternion.Euler (65, 0, 0);
			
			if (score > highScore) {
				PlayerPrefs.SetInt ("Minigame3HS", score);
			}
		}
	}
	
	void OnGUI(){
		GUI.skin = myGUI;
		GUI.Label (new Rect (Screen.width * 0.15f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.8f), LManager.miniGame[1] + highScore + "\n" + LManager.miniGame[2] + score + "\n" + LManager.miniGame[6] + lives + 
		           "\n\n\n\n\n\n\n" + LManager.miniGame[7]);
		//Если мы можем дать ответ
		if (canAswer == true) {
			//Если мы нажали первую кнопку - проверяем ответ, кидаем анимик, проигрываем звук, идет кулдаун и новые ответы
			if (GUI.Button (new Rect (Screen.width - buttonW * 8.5f, Screen.height - buttonH * 4.5f, buttonW * 2, buttonH), LManager.catMind[answerOption[0]])) {
				myAnswer = 1;
				// canAswer blocks answers until Cooldown sets it back after 2 seconds.
				canAswer = false;
				if (myAnswer == rightAnswer) {
					score ++;
					anim.Play("Jump");
					audio.clip = sounds[0];
					audio.Play();
				} else {
					lives --;
					anim.Play("B_cry");
					audio.clip = sounds[1];
					audio.Play();
				}
				// A new question is made right away, so during the cooldown the buttons are
				// hidden, and the next question is shown when they return.
				rightAnswer = Random.Range (1, 4);
				answerOption [0] = Random.Range (0, 29);
				answerOption [1] = Random.Range (0, 29);
				answerOption [2] = Random.Range (0, 29);
				while (answerOption[1] == answerOption[0]) {
					answerOption[1] = Random.Range (0, 29);
				}
				while (answerOption[2] == answerOption[0] || answerOption[2] == answerOption[1]) {
					answerOption[2] = Random.Range (0, 29);
				}
				StartCoroutine(Cooldown(2f));
			}
			//Если мы нажали вторую кнопку - проверяем ответ, кидаем анимик, проигрываем звук, идет кулдаун и новые ответы
			if (GUI.Button (new Rect (Screen.width - buttonW * 6, Screen.height - buttonH * 4.5f, buttonW * 2, buttonH), LManager.catMind[answerOption[1]])) {
				myAnswer = 2;
				canAswer = false;
				if (myAnswer == rightAnswer) {
					score ++;
					anim.Play("Jump");
					audio.clip = sounds[0];
					audio.Play();
				} else {
					lives --;
					anim.Play("B_cry");
					audio.clip = sounds[1];
					audio.Play();
				}
				rightAnswer = Random.Range (1, 4);
				answerOption [0] = Random.Range (0, 29);
				answerOption [1] = Random.Range (0, 29);
				answerOption [2] = Random.Range (0, 29);
				while (answerOption[1] == answerOption[0]) {
					answerOption[1] = Random.Range (0, 29);
				}
				while (answerOption[2] == answerOption[0] || answerOption[2] == answerOption[1]) {
					answerOption[2] = Random.Range (0, 29);
				}
				StartCoroutine(Cooldown(2f));
			}
			//Если мы нажали третью кнопку - проверяем ответ, кидаем анимик, проигрываем звук, идет кулдаун и новые ответы
			if (GUI.Button (new Rect (Screen.width - buttonW * 3.5f, Screen.height - buttonH * 4.5f, buttonW * 2, buttonH), LManager.catMind[answerOption[2]])) {
				myAnswer = 3;
				canAswer = false;
				if (myAnswer == rightAnswer) {
					score ++;
					anim.Play("Jump");
					audio.clip = sounds[0];
					audio.Play();
				} else {
					lives --;
					anim.Play("B_cry");
					audio.clip = sounds[1];
					audio.Play();
				}
				rightAnswer = Random.Range (1, 4);
				answerOption [0] = Random.Range (0, 29);
				answerOption [1] = Random.Range (0, 29);
				answerOption [2] = Random.Range (0, 29);
				while (answerOption[1] == answerOption[0]) {
					answerOption[1] = Random.Range (0, 29);
				}
				while (answerOption[2] == answerOption[0] || answerOption[2] == answerOption[1]) {
					answerOption[2] = Random.Range (0, 29);
				}
				StartCoroutine(Cooldown(2f));
			}
		}
	}

	IEnumerator Cooldown(float waitTime){
		yield return new WaitForSeconds (waitTime);
		canAswer = true;
	}
}
