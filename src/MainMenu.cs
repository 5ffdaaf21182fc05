using UnityEngine;
using System;
using System.Collections;

//Скрипт главного меню
public class MainMenu : MonoBehaviour {

	//This block contain object and materials link
	[SerializeField]
	private GUISkin myGUI;
	[SerializeField]
	private GameObject menuCatRender;
	[SerializeField]
	private GameObject menuCat;
	[SerializeField]
	private AudioClip catMeow;

	[SerializeField]
	private Material[] catSkin;

	//This block contain Bool
	private bool canPlay;
	//This block contain Str
	public String catName;
	//This block contain Int
	private int catSkinNum;
	private int guiFontSize;
	private int menuSection;
	private int catExist;
	private int interstitialShowing;
	private int soundDisabled;
	void Start (){
		// Settings are read after a half-second delay, so until LoadSettings runs the font size
		// is 0, catExist is 0 and the Continue button stays hidden.
		StartCoroutine (LoadSettings(0.5f));

	}
	IEnumerator LoadSettings(float waitTime){
		yield return new WaitForSeconds (waitTime);
		//Достаем 
		soundDisabled = PlayerPrefs.GetInt ("SoundDisabled");
		
		if (soundDisabled == 0) {
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0f;
		}

		Time.timeScale = 1f;
		// The splash sets "FirstLoad" to 0 at each launch and the ad block below sets it to 1, so
		// the interstitial and banner load run once per launch, on the first menu visit.
		interstitialShowing = PlayerPrefs.GetInt ("FirstLoad");

		// Font size steps with screen height: 320 or less gives 10, 321..480 gives 14, up to 26
		// for 801..1080 and 32 for 1081..1600. Above 1600 no branch matches and the size stays 0.
		if (Screen.height <= 320) {
			guiFontSize = 10;
		}

		if (Screen.height <= 480 && Screen.height >= 321) {
			guiFontSize = 14;
		}
		
		if (Screen.height <= 600 && Screen.height >= 481) {
			guiFontSize = 16;
		}
		
		if (Screen.height <= 800 && Screen.height >= 601) {
			guiFontSize = 20;
		}
		
		if (Screen.height <= 1080 && Screen.height >= 801) {
			guiFontSize = 26;
		}
		
		if (Screen.height <= 1600 && Screen.height >= 1081) {
			guiFontSize = 32;
		}
		//А тут код, который проигрывал рекламу
		if (interstitialShowing == 0) {
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);
			AdmobAd.Instance().ShowInterstitialAd();
			PlayerPrefs.SetInt ("FirstLoad", 1);
		}

		// catSkinNum is still 0 here, so the preview always starts on the first skin.
		menuCatRender.renderer.sharedMaterial = catSkin [catSkinNum];
		menuCatRender.renderer.enabled = false;
		catExist = PlayerPrefs.GetInt ("CatExist");

		AdmobAd.Instance().ShowBannerAd();

	}

	void Update (){
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// Escape only backs out of the new-cat screen; on the main section it does nothing.
			if (menuSection == 1) {
				menuSection = 0;
				menuCatRender.renderer.enabled = false;
			}
		}
	}

	void OnGUI (){
		GUI.skin = myGUI;

		GUI.skin.label.fontSize = guiFontSize;
		GUI.skin.button.fontSize = guiFontSize;
		GUI.skin.box.fontSize = guiFontSize;
		// The name field uses double the base size, e.g. 20 becomes 40 on an 800-pixel-high
		// screen.
		GUI.skin.textField.fontSize = guiFontSize * 2;
		//Если мы находимся в главном меню
		if (menuSection == 0) {
			//Кнопка - Новый питомец
			if(GUI.Button(new Rect(50, Screen.height * 0.35f, Screen.width / 3, Screen.height * 0.1f), LManager.Menu[0])) {
				menuSection = 1;
				catName = LManager.Menu[7];
				menuCatRender.renderer.enabled = true;
			}
			//Кнопка - Продолжить
			if(catExist == 1 && GUI.Button(new Rect(50, Screen.height * 0.2f, Screen.width / 3, Screen.height * 0.1f), LManager.Menu[1])) {
				Application.LoadLevel("Room");
			}
			//Кнопка - Отключить звук
			if(soundDisabled == 1) {
				if (GUI.Button(new Rect(50, Screen.height * 0.5f, Screen.width / 3, Screen.height * 0.1f), LManager.Menu[9])) {
					soundDisabled = 0;
					PlayerPrefs.SetInt ("SoundDisabled", 0);
					AudioListener.volume = 1f;
				}
			} else if (GUI.Button(new Rect(50, Screen.height * 0.5f, Screen.width / 3, Screen.height * 0.1f), LManager.Menu[8])) {
				soundDisabled = 1;
				PlayerPrefs.SetInt ("SoundDisabled", 1);
				AudioListener.volume = 0f;
			}
			//Кнопка - Выйти из программы
			if(GUI.Button(new Rect(50, Screen.height * 0.65f, Screen.width / 3, Screen.height * 0.1f), LManager.Menu[3])) {
				// Quit waits 3 seconds so the interstitial requested on the next line has time to
				// load.
				StartCoroutine(QuitGame(3f));
				AdmobAd.Instance().LoadInterstitialAd(false);
			}
			//Если я создаю нового котика
		} if (menuSection == 1) {
			//Поле для имени котика
			catName = GUI.TextField(new Rect(Screen.width / 3, Screen.height - Screen.height * 0.1f, Screen.width / 3, Screen.height * 0.1f), catName, 16);
			Animator anim = menuCat.GetComponent<Animator>();
			//Кнопка - Назад
			if(GUI.Button(new Rect(0, Screen.height * 0.9f, Screen.width / 3, Screen.height * 0.1f), LManager.Menu[5])) {
				menuSection = 0;
				menuCatRender.renderer.enabled = false;
			}
			//Кнопка - Выбрать котика
			if(GUI.Button(new Rect(Screen.width - Screen.width / 3, Screen.height * 0.9f, Screen.width / 3, Screen.height * 0.1f), LManager.Menu[6])) {
				// Choosing a cat overwrites every saved stat, so a cat that already exists is
				// replaced by a fresh one.
				PlayerPrefs.SetInt("CatSkin", catSkinNum);
				PlayerPrefs.SetString("CatName", catName);
				PlayerPrefs.SetFloat("Satiety", 100f);
				PlayerPrefs.SetFloat("Happiness", 100f);
				PlayerPrefs.SetFloat("Endurance", 100f);
				PlayerPrefs.SetFloat("PosX", 0f);
				PlayerPrefs.SetFloat("PosY", 0f);
				PlayerPrefs.SetFloat("PosZ", 0f);
				PlayerPrefs.SetInt("CatLevel", 1);
				PlayerPrefs.SetInt("CurExp", 0);
				PlayerPrefs.SetFloat("NextExp", 100f);
				PlayerPrefs.SetInt("CatExist", 1);
				Application.LoadLevel("Room");
			}
			//Кнопка - Пред. скин
			if(GUI.Button(new Rect(0, Screen.height * 0.6f, Screen.width / 5, Screen.height * 0.1f), "<<<") && catSkinNum > 0) {
				catSkinNum --;
				menuCatRender.renderer.sharedMaterial = catSkin [catSkinNum];
			}
			//Кнопка - След. скин
			if(GUI.Button(new Rect(Screen.width - Screen.width / 5, Screen.height * 0.6f, Screen.width / 5, Screen.height * 0.1f), ">>>") && catSkinNum < 3) {
				catSkinNum ++;
				menuCatRender.renderer.sharedMaterial = catSkin [catSkinNum];
			}
			//Тут оно проигрывает котяру
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("B_cry") && canPlay == true) {
				audio.clip = catMeow;
				audio.Play();
				canPlay = false;
			}
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("B_idle")) {
				canPlay = true;
			}
		}
	}
	//Кнопка - выйти из игры
	IEnumerator QuitGame(float waitTime){
		yield return new WaitForSeconds (waitTime);
		Application.Quit();
	}

}
