/*
 * Runs the main room scene of a cat-care game. Start begins looping music and a banner ad and
 * caches the cat components. Each frame, Update handles Escape to leave a minigame or the
 * wardrobe, places the camera from cameraPos, and freezes time once any of the cat's stats reaches
 * -20. OnGUI draws the buttons that set the shared flags miniGames, wardrobe, menu and cameraPos,
 * and Update acts on them on its next pass. ShowAgain brings the banner back after the player
 * hides it.
 */
using UnityEngine;
using System.Collections;

public class GameCore : MonoBehaviour {

	[SerializeField] GUISkin myGUI;

	public AudioClip Music;

	public float buttonW;
	public float buttonH;
	public GameObject Kitty;
	public GameObject Kitty2;
	public Material[] Walls;
	public Material[] Floor;
	
	public bool miniGames;
	public bool gameInProgress;
	public bool wardrobe;
	public bool menu;
	
	public int cameraPos;
	
	public Camera catCamera;
	public GameObject cameraHolder;


	bool adsShown;
	Toy toyGO;
	KittyAI_2 KA_2;
	public KittyAI  KA;

	Rect windowRect; 
	public bool doWindow0;

	public GameObject[] mgs;
	public GameObject curMG;
	public GameObject wardrobeGO;

	/// <summary>
	/// Body of the game-over window that OnGUI draws while doWindow0 is set. The button puts
	/// timeScale back to 1 before loading the menu, because Update set it to 0 and Time.timeScale
	/// stays as it is across scene loads.
	/// </summary>
	void DoWindow0 (int windowID) {
		GUI.Label(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, Screen.width * 0.48f, Screen.height *0.26f),LManager.myInterface [11]);
		
		if (GUI.Button(new Rect(Screen.width * 0.15f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height *0.1f), "Okay :("))
		{
			Time.timeScale = 1;
			doWindow0 = false;
			PlayerPrefs.SetInt("CatExist", 0);
			Application.LoadLevel("MainMenu");
			
		}
	}

	void Start () {		
		audio.clip = Music;
		audio.loop = true;
		audio.Play();

		KA = Kitty.GetComponent<KittyAI>();
		KA_2 = Kitty2.GetComponent<KittyAI_2>();

		// The toy sits on the cat's sixth waypoint, so myWaypoint must hold at least six entries.
		toyGO = KA.myWaypoint[5].gameObject.GetComponent<Toy>();

		// Button sizes follow the screen size. On a 1280x720 screen, buttonW is 128 and buttonH is
		// 129.6.
		buttonH = Screen.height * 0.18f;
		buttonW = Screen.width * 0.1f;

		AdmobAd.Instance().ShowBannerAd();
		adsShown = true;

		// The window is centred and half the screen in each direction, using integer division: for
		// a width of 1280, x is 320 and the width is 640.
		windowRect= new Rect ((Screen.width/4), (Screen.height/4), (Screen.width/2), (Screen.height/2));
	}

	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Leaving a minigame brings back the default view and saves a high score for each
			// minigame whose static score beats its highScore, whether or not it was played this
			// time.
			if(miniGames)
			{
				gameInProgress = false;
				miniGames = false;
				KA.gameObject.SetActive(true);
				Destroy(curMG);
				cameraPos = 0;
				catCamera.transform.rotation = Quaternion.Euler(65, 0, 0);

				if(Minigame1.score > Minigame1.highScore)
				{
					PlayerPrefs.SetInt("Minigame1HS", Minigame1.score);
				}
				if(Minigame2.score > Minigame2.highScore)
				{
					PlayerPrefs.SetInt("Minigame2HS", Minigame2.score);
				}
				if(Minigame3.score > Minigame3.highScore)
				{
					PlayerPrefs.SetInt("Minigame3HS", Minigame3.score);
				}
				
			}
			if(wardrobe)
			{
				wardrobe = false;
				KA.gameObject.SetActive(true);
				cameraPos = 0;
				catCamera.transform.rotation = Quaternion.Euler(65, 0, 0);

				wardrobeGO.SetActive(false);
			}
		}
		
		// Views: 0 is the fixed overview, 1 follows the cat from 8 above and 3 behind, and 2 looks
		// at the cat from cameraHolder. Views 3 and 4 are the minigame and wardrobe views, which
		// also set their own rotation.
		if(cameraPos == 2)
		{
			catCamera.transform.position = cameraHolder.transform.position;
			catCamera.transform.LookAt(KA.transform);
			
		}
		if(cameraPos == 1)
		{
			catCamera.transform.position = new Vector3(KA.transform.position.x, KA.transform.position.y + 8, KA.transform.position.z - 3);
			
			
			
		}
		if(cameraPos==0)
		{
			catCamera.transform.position = new Vector3(0, 13.5f, -7.5f);
		}
		if(cameraPos==3)
		{
			catCamera.transform.position = new Vector3(-7, 2.26f, 6.4f); 
			catCamera.transform.rotation = Quaternion.Euler(0, 0, 0);

		}
		if(cameraPos==4)
		{
			catCamera.transform.position = new Vector3(-4, 11.5f, -6.9f); 
			catCamera.transform.rotation = Quaternion.Euler(0, 180f, 0);
			
		}
		
		// This check runs every frame, so the window returns at once until its button leaves the
		// scene.
		if(KA.endurance <= -20 || KA.satiety <= -20 ||KA.happiness <= -20)
		{
			doWindow0 = true;
			Time.timeScale = 0;
		}
	}
	
	void OnGUI()
	{
		GUI.skin = myGUI;
		
		// The game-over window sits inside this branch as well, so it is hidden while a minigame
		// or the wardrobe is open.
		if(!miniGames && !wardrobe)
		{
			
			if(doWindow0) {
				GUI.Window (0, windowRect , DoWindow0, string.Empty);
			}			
			
			
			// Hiding the banner starts a 45-second wait, after which ShowAgain shows it again.
			if(adsShown && GUI.Button(new Rect(Screen.width - 32, 96, 32, 32), "X"))
			{
				adsShown = false;
				StartCoroutine(ShowAgain(45));
				AdmobAd.Instance().HideBannerAd();
			}
			
			// When the menu opens, menu becomes true during the same pass, so the close button is
			// drawn at the same spot straight away.
			if(!menu && GUI.Button(new Rect(Screen.width - buttonW, Screen.height - buttonH, buttonW, buttonH), LManager.myInterface[5]))
			{
				menu = true;
			}
			if(menu)
			{
				if(GUI.Button(new Rect(Screen.width - buttonW, Screen.height - buttonH, buttonW, buttonH), LManager.myInterface[6]))
				{
					menu = false;
				}
				
				if(GUI.Button(new Rect(Screen.width - buttonW*3.5f, Screen.height - buttonH, buttonW, buttonH), LManager.myInterface[4]))
				{
					if(KA.isBasinFull == false )
					{
						KA.isBasinFull = true;
						
						// Random.Range gives 0 to 99, so 0 to 24 makes a 25% chance. The skin is
						// picked from the first four entries, so catSkin needs at least four.
						int rand = Random.Range(0, 100);
						if(rand <= 24)
						{	
							KA_2.enabled = true;
							KA_2.satiety = 20;
							KA_2.catSkinNum = Random.Range(0, 4);
							KA_2.catMesh.renderer.material = KA_2.catSkin[KA_2.catSkinNum];
						}
						
						
					}
				}
				if(GUI.Button(new Rect(buttonW*2.5f, Screen.height - buttonH, buttonW, buttonH), LManager.myInterface[7]))
				{
					KA.isToiletClear = true;
					KA.interItems[0].renderer.enabled = false;
				}
				
				if(GUI.Button(new Rect(0, Screen.height - buttonH*2, buttonW, buttonH), LManager.myInterface[14]))
				{
					KA.gameObject.SetActive (false);
					miniGames = true;
					cameraPos = 3;


				}
				
				
				if(GUI.Button(new Rect(buttonW*4.5f, Screen.height - buttonH, buttonW, buttonH), LManager.myInterface[8]))
				{
					if(KA.haveToy == false)
					{
						toyGO.navMA.enabled = true;
						toyGO.enabled = true;
						toyGO.toyExpCounter = true;
						KA.haveToy = true;
						
						// The second cat gets satiety 20 from the basin branch, which does not
						// meet this test by itself.
						if(KA_2.satiety >= 21 && KA_2.wantPlay)
						{
							int rand = Random.Range(0, 100);
							if(rand <= 24)
							{	
								KA_2.enabled = true;
								KA_2.catSkinNum = Random.Range(0, 4);
								KA_2.catMesh.renderer.material = KA_2.catSkin[KA_2.catSkinNum];
								KA_2.myTarget = GameObject.FindGameObjectWithTag("Player");
							}
						}
						
					}
				}
				
				
				// Steps through the cat views only: 0, 1, 2, then back to 0.
				if(GUI.Button(new Rect(0, Screen.height - buttonH, buttonW, buttonH), LManager.myInterface[9]))
				{
					cameraPos += 1;
					if(cameraPos == 3)
					{
						cameraPos = 0;
					}
					
					catCamera.transform.rotation = Quaternion.Euler(65, 0, 0);
				}
				if(GUI.Button(new Rect(0, Screen.height - buttonH*3, buttonW, buttonH), LManager.wardrobe[0]))
				{
					KA.gameObject.SetActive (false);
					wardrobe = true;
					cameraPos = 4;
					wardrobeGO.SetActive(true);
				}
				// Saves stats, position, level and progress before going back to the menu.
				if(GUI.Button(new Rect(Screen.width - buttonW, Screen.height - buttonH*2, buttonW, buttonH), LManager.myInterface[10]))
				{
					PlayerPrefs.SetFloat("Satiety", KA.satiety);
					PlayerPrefs.SetFloat("Happiness", KA.happiness);
					PlayerPrefs.SetFloat("Endurance", KA.endurance);
					PlayerPrefs.SetFloat("PosX", KA.transform.position.x);
					PlayerPrefs.SetFloat("PosY", KA.transform.position.y);
					PlayerPrefs.SetFloat("PosZ", KA.transform.position.z);
					PlayerPrefs.SetInt("CatLevel", KA.catLevel);
					PlayerPrefs.SetInt("CurExp", KA.curExp);
					PlayerPrefs.SetFloat("NextExp", KA.nextExp);
					PlayerPrefs.SetInt("Stars", KA.stars);
					
					Application.LoadLevel("MainMenu");
				}
				
				
				
			}
			
			
			// The box width is guessed from the number of characters times the font size divided
			// by 1.6.
			GUI.Box(new Rect(0, 0, (LManager.myInterface[0].Length + KA.catName.Length)*GUI.skin.label.fontSize/1.6f, Screen.height/4), string.Empty);
			// Progress percent is curExp divided by (nextExp/100). For example, 30 of 120 gives 30
			// / 1.2 = 25%.
			GUI.Label(new Rect(0, 0, Screen.width/3, Screen.height/3), LManager.myInterface[0] + KA.catName + "\n" + LManager.myInterface[1]  + Mathf.RoundToInt(KA.satiety) + "\n" +
		 		LManager.myInterface[2] + Mathf.RoundToInt(KA.happiness) + "\n" +  LManager.myInterface[3] + Mathf.RoundToInt(KA.endurance)
		  + "\n" +  LManager.myInterface[12] + KA.catLevel + "(" + Mathf.RoundToInt(KA.curExp/(KA.nextExp/100)) + "%)");
			
		}
		// curMG is found by tag after the prefab is spawned, so Escape can destroy it. Each prefab
		// must carry the matching tag.
		if(miniGames && !gameInProgress)
		{
			if(GUI.Button(new Rect(Screen.width - buttonW*8f, Screen.height - buttonH*3, buttonW, buttonH), LManager.myInterface[15]))
			{
				Instantiate(mgs[0], new Vector3 (-7, 3f,7.5f),Quaternion.identity);
				gameInProgress = true;
				curMG = GameObject.FindGameObjectWithTag( "Minigame1");
			}
			if(GUI.Button(new Rect(Screen.width - buttonW*5.5f, Screen.height - buttonH*3, buttonW, buttonH), LManager.myInterface[16]))
			{
				
				Instantiate(mgs[1], new Vector3 (-7, 3f,7.5f),Quaternion.identity);
				gameInProgress = true;
				curMG = GameObject.FindGameObjectWithTag( "Minigame2");
			}
			if(GUI.Button(new Rect(Screen.width - buttonW*3f, Screen.height - buttonH*3, buttonW, buttonH), LManager.myInterface[17]))
			{
				Instantiate(mgs[2], new Vector3 (-7, 1.8f, 7.5f),Quaternion.identity);
				gameInProgress = true;
				curMG = GameObject.FindGameObjectWithTag("Minigame3");
			}
		}
	
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so the wait stalls while timeScale is 0.
	/// </summary>
	IEnumerator ShowAgain(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		adsShown = true;
		AdmobAd.Instance().ShowBannerAd();
	}
}
