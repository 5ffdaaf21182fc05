/*
 * Previews hats and toys by index, gates each choice on the cat's level and saves chosen indices
 * to PlayerPrefs. Start loads the saved indices, sets the skin and spawns the hat and a hidden
 * toy. In OnGUI, arrow buttons step the index within 0 to 8 and rebuild the preview, then CheckHat
 * or CheckToy sets the shared levelReq. Apply saves the index, and Back returns control to
 * GameCore.
 */
using UnityEngine;

public class Wardrobe : MonoBehaviour {

	public GameObject catMesh;
	public GameObject catGO;
	public GameObject gc_GO;
	public GameObject toyGO;
	public Transform hatSlot;
	public Material[] catSkin;
	public GameObject[] hatModels;
	public GameObject[] catToys;
	GameObject curHat;
	GameObject curToy;
	KittyAI KA;
	GameCore GC;
	Toy TS;
	int catSkinNum;
	int hatModelNum;
	int costumeNum;
	int toyNum;
	
	float buttonW;
	float buttonH;

	public GUISkin skin;
	
	bool hatsSection;
	bool costumeSection;
	bool toysSection;

	/// <summary>
	/// Shared by both sections, so every tab and arrow handler recomputes it after changing section
	/// or index.
	/// </summary>
	int levelReq;
	
	void Start () {
		// Deactivating does not stop the rest of Start, so the previews are built while the menu
		// is hidden.
		gameObject.SetActive(false);
		KA=catGO.GetComponent<KittyAI>();
		GC=gc_GO.GetComponent<GameCore>();
		TS=toyGO.GetComponent<Toy>();
		// At 1000x500, buttonW is 100 and buttonH 90, so the arrows sit at x 200 and 700, y 230,
		// and Apply at x 450, y 410.
		buttonH=Screen.height*.18f;
		buttonW=Screen.width*.1f;
		catSkinNum=PlayerPrefs.GetInt("CatSkin");
		hatModelNum=PlayerPrefs.GetInt("HatNum");
		costumeNum=PlayerPrefs.GetInt("CostumeNum");
		toyNum=PlayerPrefs.GetInt("ToyNum");
		catMesh.renderer.material=catSkin[catSkinNum];
		Destroy (curHat);
		curHat=Instantiate(hatModels[hatModelNum],hatSlot.transform.position,hatSlot.transform.rotation)as GameObject;
		curHat.transform.parent=hatSlot.transform;
		Destroy (curToy);
		curToy=Instantiate(catToys[toyNum],transform.position,Quaternion.identity)as GameObject;
		curToy.SetActive(false);
		hatsSection=true;
		costumeSection=false;
		toysSection=false;
		// CheckHat runs last so levelReq matches the hat section that opens first.
		CheckToy();
		CheckHat();
	}

	/// <summary>
	/// Levels per hat index are 1, 4, 8, 13, 19, 26, 34, 43, 53, with gaps growing by one from 3;
	/// an index outside 0 to 8 leaves levelReq unchanged.
	/// </summary>
	void CheckHat(){

		if(hatModelNum==0){
			levelReq=1;
		}
		if(hatModelNum==1){
			levelReq=4;
		}
		if(hatModelNum==2){
			levelReq=8;
		}
		if(hatModelNum==3){
			levelReq=13;
		}
		if(hatModelNum==4){
			levelReq=19;
		}
		if(hatModelNum==5){
			levelReq=26;
		}
		if(hatModelNum==6){
			levelReq=34;
		}
		if(hatModelNum==7){
			levelReq=43;
		}
		if(hatModelNum==8){
			levelReq=53;
		}
	}

	/// <summary>
	/// From index 1 on, each toy needs one level more than the hat at that index, e.g. index 3
	/// needs 14 against 13.
	/// </summary>
	void CheckToy(){
		
		if(toyNum==0){
			levelReq=1;
		}
		if(toyNum==1){
			levelReq=5;
		}
		if(toyNum==2){
			levelReq=9;
		}
		if(toyNum==3){
			levelReq=14;
		}
		if(toyNum==4){
			levelReq=20;
		}
		if(toyNum==5){
			levelReq=27;
		}
		if(toyNum==6){
			levelReq=35;
		}
		if(toyNum==7){
			levelReq=44;
		}
		if(toyNum==8){
			levelReq=54;
		}
	}
	
	void OnGUI(){

		GUI.skin=skin;
		// A click only acts when the hat section is not already open; the hat rebuilt is the last
		// one browsed, which may differ from the saved one.
		if(GUI.Button (new Rect(0,0,buttonW,buttonH), LManager.wardrobe[2]) && !hatsSection){
			catMesh.renderer.enabled=true;
			curHat.renderer.enabled=true;
			curToy.SetActive(false);
			toysSection=false;
			costumeSection=false;
			hatsSection=true;
			catMesh.renderer.material=catSkin[catSkinNum];
			Destroy (curHat);
			curHat=Instantiate(hatModels[hatModelNum],hatSlot.transform.position,Quaternion.identity)as GameObject;
			curHat.transform.parent=hatSlot.transform;
			CheckHat();
		}

		if(GUI.Button (new Rect(0,buttonH,buttonW,buttonH), LManager.wardrobe[6]) && !toysSection){
			catMesh.renderer.enabled=false;
			curHat.renderer.enabled=false;
			curToy.SetActive(true);
			toysSection=true;
			costumeSection=false;
			hatsSection=false;
			Destroy (curToy);
			curToy=Instantiate(catToys[toyNum],transform.position,Quaternion.identity)as GameObject;
			curToy.transform.parent=transform;
			CheckToy();
		}


		if (hatsSection){
			
			// The 0 and 8 bounds keep the index within the range the level tables cover.
			if(GUI.Button (new Rect(Screen.width-buttonW*8,Screen.height-buttonH*3,buttonW,buttonH), "<<<") && hatModelNum>0){
				Destroy (curHat);
				hatModelNum--;
				curHat=Instantiate(hatModels[hatModelNum],hatSlot.transform.position,hatSlot.transform.rotation)as GameObject;
				curHat.transform.parent=hatSlot.transform;
				CheckHat();
			}
			
			if(GUI.Button (new Rect(Screen.width-buttonW*3,Screen.height-buttonH*3,buttonW,buttonH), ">>>") && hatModelNum<8){
				Destroy (curHat);
				hatModelNum++;
				curHat=Instantiate(hatModels[hatModelNum],hatSlot.transform.position,hatSlot.transform.rotation)as GameObject;
				curHat.transform.parent=hatSlot.transform;
				CheckHat();
			}

			if(KA.catLevel>=levelReq){
				if(GUI.Button (new Rect(Screen.width-buttonW*5.5f,Screen.height-buttonH*1,buttonW,buttonH), LManager.wardrobe[1])){
					PlayerPrefs.SetInt("HatNum",hatModelNum);
					PlayerPrefs.SetInt("CatLevel",KA.catLevel);
					KA.ApplyChanges();
				}
			}else{
				// Stands in for the Apply button, joining wardrobe[4], the required level and
				// wardrobe[5].
				GUI.Label(new Rect(Screen.width/3,Screen.height/1.2f,Screen.width/3,Screen.height/5),LManager.wardrobe[4]+levelReq+LManager.wardrobe[5]);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width-buttonW,Screen.height-buttonH,buttonW,buttonH), LManager.Menu[5])){
			// Clears the wardrobe flag, shows the cat, resets the camera index to 0 at 65 degrees
			// about X, then hides this menu.
			GC.wardrobe=false;
			KA.gameObject.SetActive(true);
			GC.cameraPos=0;
			GC.catCamera.transform.rotation=Quaternion.Euler(65,0,0);
			gameObject.SetActive(false);
		}

		if (costumeSection){

		}
		
		if (toysSection){
			
			if(GUI.Button (new Rect(Screen.width-buttonW*8,Screen.height-buttonH*3,buttonW,buttonH), "<<<") && toyNum>0){
				Destroy (curToy);
				toyNum--;
				curToy=Instantiate(catToys[toyNum],transform.position,Quaternion.identity)as GameObject;
				curToy.transform.parent=transform;
				CheckToy();
			}
			
			if(GUI.Button (new Rect(Screen.width-buttonW*3,Screen.height-buttonH*3,buttonW,buttonH), ">>>") && toyNum<8){
				Destroy (curToy);
				toyNum++;
				curToy=Instantiate(catToys[toyNum],transform.position,Quaternion.identity)as GameObject;
				curToy.transform.parent=transform;
				CheckToy();
			}
			
			if(KA.catLevel>=levelReq){
				if(GUI.Button (new Rect(Screen.width-buttonW*5.5f,Screen.height-buttonH*1,buttonW,buttonH), LManager.wardrobe[7])){
					PlayerPrefs.SetInt("ToyNum",toyNum);
					PlayerPrefs.SetInt("CatLevel",KA.catLevel);
					// ApplyToy reads ToyNum back from PlayerPrefs, so it must be saved before this
					// call.
					TS.ApplyToy();
				}
			}else{
				GUI.Label(new Rect(Screen.width/3,Screen.height/1.2f,Screen.width/3,Screen.height/5),LManager.wardrobe[4]+levelReq+LManager.wardrobe[5]);
			}
		}
	}
}
