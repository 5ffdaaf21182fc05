// Builds the game's three scenes as Unity's scene loader does: the objects, the game's and the engine's
// components, and their inspector fields (private [SerializeField] ones by reflection). There are no
// scene files: every model, material, clip and skin is a blank placeholder with a name.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	public static void Register() {
		// Engine.Load and Application.LoadLevel look scenes up by these names, and each load
		// builds its scene afresh; Load with a name that was never registered throws
		// KeyNotFoundException.
		Engine.Register("Advertisement", () => Obj("Advertisement").AddComponent<advertisement>());
		Engine.Register("MainMenu", BuildMainMenu);
		Engine.Register("Room", BuildRoom);
	}

	// x, y, z are offsets from the parent, where there is one.
	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		// The parent is set first, so this world position is stored as an offset from the parent
		// and the child follows it. With Kitty at the origin, Obj("HatSlot", parent: kitty, y: 1)
		// lands at (0, 1, 0) and stays one unit above Kitty.
		go.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, y, z);
		return go;
	}

	static GameObject Shown(string name, Material material, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = Obj(name, "Untagged", parent, x, y, z);
		// The material may be null, as it is for the cat meshes, and look then lists them as none.
		go.AddComponent<Renderer>().material = material;
		return go;
	}

	static Material[] Mats(string name, int count) {
		// Names count from 0, so Mats("skin", 4) gives skin0 to skin3; each call makes new
		// Material objects.
		return Enumerable.Range(0, count).Select(i => new Material(name + i)).ToArray();
	}

	static GameObject[] Prefabs(string name, int count) {
		// Each prefab takes its material's name, so Prefabs("hat", 9) gives hat0 to hat8. Each one
		// leaves the scene at once, so it gets no calls and cannot be tapped until it is copied
		// into the scene.
		return Mats(name, count).Select(m => Engine.Prefab(Shown(m.name, m))).ToArray();
	}

	static AudioClip[] Clips(params string[] names) {
		return names.Select(n => new AudioClip(n)).ToArray();
	}

	// The controller asset: each state moves on to the one after it.
	static void Chain(Animator animator, params string[] states) {
		// The last state gets no successor, so it holds unless an earlier state has the same name.
		// For "B_idle", "B_cry", "B_idle", B_idle leads to B_cry and B_cry back to B_idle, which
		// loops without end.
		for (int i = 0; i + 1 < states.Length; i++)
			animator.next[states[i]] = states[i + 1];
		animator.Play(states[0]);
	}

	static void Set(object script, string field, object value) {
		// Finds private fields as well as public ones, by exact name. For a name the script does
		// not have, GetField returns null and SetValue throws.
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
	}

	static void BuildMainMenu() {
		Obj("LManager").AddComponent<LManager>();
		GameObject menu = Obj("MainMenu");
		menu.AddComponent<AudioSource>();
		var script = menu.AddComponent<MainMenu>();
		GameObject cat = Obj("MenuCat");
		Chain(cat.AddComponent<Animator>(), "B_idle", "B_cry", "B_idle");
		Set(script, "menuCatRender", Shown("MenuCatRender", null, cat));
		Set(script, "menuCat", cat);
		Set(script, "catMeow", new AudioClip("meow"));
		Set(script, "catSkin", Mats("skin", 4));
	}

	static void BuildRoom() {
		Obj("LManager").AddComponent<LManager>();
		// One skin array serves Kitty, Kitty2, the wardrobe and the third minigame, so all of them
		// hold the same Material objects.
		Material[] skins = Mats("skin", 4);
		GameObject[] hats = Prefabs("hat", 9), toys = Prefabs("toy", 9);

		GameObject kitty = Obj("Kitty", "Player");
		kitty.AddComponent<NavMeshAgent>();
		// Plays A_cry and then AtoB once, a second each, and then switches between B_idle0 and
		// B_cry every second.
		Chain(kitty.AddComponent<Animator>(), "A_cry", "AtoB", "B_idle0", "B_cry", "B_idle0");
		kitty.AddComponent<AudioSource>();
		kitty.AddComponent<Collider>();
		var ka = kitty.AddComponent<KittyAI>();
		GameObject petting = Obj("Petting", parent: kitty);
		petting.AddComponent<ParticleSystem>();
		// Sparkle and LevelUp are prefabs outside the scene; Petting is a live child of Kitty.
		ka.effects = new[] { Effect("Sparkle"), Effect("LevelUp"), petting };
		ka.kittySounds = Clips("meow", "catch", "levelup");
		ka.catMesh = Shown("KittyMesh", null, kitty);
		ka.catSkin = skins;
		ka.hatSlot = Obj("HatSlot", parent: kitty, y: 1).transform;
		ka.hatModels = hats;
		ka.toilet = 100;
		ka.sharpClaws = 100;
		ka.isToiletClear = true;
		ka.wantToPlay = true;
		ka.canPlay = true;

		GameObject toy = Obj("Toy", x: -7, z: -7);
		var toyAgent = toy.AddComponent<NavMeshAgent>();
		// A disabled agent is left out of Live, so the toy stays put until its agent is enabled.
		// At speed 2 it then covers 2/30 of a unit each frame.
		toyAgent.enabled = false;
		toyAgent.speed = 2;
		var toyScript = toy.AddComponent<Toy>();
		toyScript.myTarget = Obj("ToyTarget", x: -7, z: -7);
		toyScript.toys = toys;

		GameObject bowl = Obj("Bowl", "Basin", x: -2, z: -6);
		ka.myWaypoint = new[] { Obj("TapTarget").transform, bowl.transform, Obj("Pole", "Pole", x: 12, z: -3).transform,
			Obj("Bed", x: 12, z: 6).transform, Obj("Toilet", "Toilet", x: -3, z: 5).transform, toy.transform };
		// Dirt sits at the toilet's spot, (-3, 0, 5), with its renderer off, so look lists it as
		// hidden.
		GameObject dirt = Shown("Dirt", new Material("dirt"), x: -3, z: 5);
		dirt.renderer.enabled = false;
		// Milk and EmptyBowl are children of the bowl with no offset, so both sit at (-2, 0, -6).
		ka.interItems = new[] { dirt, Shown("Milk", new Material("milk"), bowl), Shown("EmptyBowl", new Material("bowl"), bowl) };

		GameObject kitty2 = Obj("Kitty2", x: 13, z: 7);
		kitty2.AddComponent<NavMeshAgent>();
		kitty2.AddComponent<Animator>();
		kitty2.AddComponent<AudioSource>();
		var ka2 = kitty2.AddComponent<KittyAI_2>();
		ka2.nya = new AudioClip("nya");
		ka2.catMesh = Shown("Kitty2Mesh", null, kitty2);
		ka2.catSkin = skins;
		GameObject sleepPoint = Obj("SleepPoint", "sleepPoint", x: 13, z: 7);
		ka2.myWaypoint = new[] { Obj("Kitty2Target", x: 13, z: 7).transform, bowl.transform, sleepPoint.transform };
		ka2.myTarget = sleepPoint;
		ka2.kitty = kitty;

		GameObject core = Obj("GameCore", "GameCore");
		core.AddComponent<AudioSource>();
		var gc = core.AddComponent<GameCore>();
		gc.Music = new AudioClip("music");
		gc.Kitty = kitty;
		gc.Kitty2 = kitty2;
		GameObject camera = Obj("Camera", "MainCamera", y: 13.5f, z: -7.5f);
		// Tilts the view 65 degrees down. The stub camera's forward is (0, 0, 1) turned by this
		// rotation, which comes to about (0, -0.91, 0.42).
		camera.transform.rotation = Quaternion.Euler(65, 0, 0);
		gc.catCamera = camera.AddComponent<Camera>();
		gc.cameraHolder = Obj("CameraHolder", x: 8, y: 6, z: -8);
		gc.mgs = new[] { Minigame1Prefab(), Minigame2Prefab(), Minigame3Prefab(skins) };

		GameObject wardrobe = Obj("Wardrobe", x: -4, y: 10, z: -10);
		var wr = wardrobe.AddComponent<Wardrobe>();
		wr.catMesh = Shown("WardrobeCat", null, wardrobe);
		wr.catGO = kitty;
		wr.gc_GO = core;
		wr.toyGO = toy;
		wr.hatSlot = Obj("WardrobeHatSlot", parent: wardrobe, y: 1).transform;
		wr.catSkin = skins;
		wr.hatModels = hats;
		wr.catToys = toys;
		gc.wardrobeGO = wardrobe;

		// Covers both areas that the scripts pick spots in: x -4 to 15, z -8 to 9.
		Obj("Floor", x: 5.5f, z: 0.5f).AddComponent<Collider>().size = new Vector3(20, 1, 18);
	}

	static GameObject Effect(string name) {
		GameObject effect = Obj(name);
		effect.AddComponent<SelfDestroy>().killTime = 2;
		return Engine.Prefab(effect);
	}

	static GameObject Falling(string name, string tag) {
		GameObject go = Shown(name, new Material(name.ToLower()));
		// Shown always tags its object Untagged, so the tag is set here afterwards. The material
		// takes the lower-case name, so Fish gets fish.
		go.tag = tag;
		go.AddComponent<Minigame_MO>();
		go.AddComponent<Collider>();
		return Engine.Prefab(go);
	}

	static GameObject Minigame1Prefab() {
		GameObject mg = Obj("Minigame1", "Minigame1");
		mg.AddComponent<Minigame1>().gameE = new[] { Falling("Fish", "MG_fish"), Falling("Apple", "MG_apple") };
		// Below the spawn point, where the falling objects reach it.
		Obj("Destroyer", "Destroyer", mg, y: -3).AddComponent<Collider>().size = new Vector3(10, 1, 10);
		return Engine.Prefab(mg);
	}

	static GameObject Minigame2Prefab() {
		GameObject mg = Obj("Minigame2", "Minigame2");
		var script = mg.AddComponent<Minigame2>();
		script.mats = new[] { new Material("hole"), new Material("mouse") };
		script.gameBoard = Enumerable.Range(0, 9).Select(i => {
			// Integer division lays the nine holes on a 3 by 3 grid, at x and z of -2, 0 and 2
			// around the minigame. For example, Hole5 gets x = 5 % 3 * 2 - 2 = 2 and z = 5 / 3 * 2
			// - 2 = 0.
			GameObject hole = Shown("Hole" + i, script.mats[0], mg, i % 3 * 2 - 2, 0, i / 3 * 2 - 2);
			hole.tag = "MG_Hole";
			hole.AddComponent<Collider>();
			return hole;
		}).ToArray();
		return Engine.Prefab(mg);
	}

	static GameObject Minigame3Prefab(Material[] skins) {
		GameObject mg = Obj("Minigame3", "Minigame3");
		mg.AddComponent<Animator>();
		mg.AddComponent<AudioSource>();
		var script = mg.AddComponent<Minigame3>();
		script.catMesh = Shown("Minigame3Cat", null, mg);
		script.catSkin = skins;
		script.sounds = Clips("right", "wrong");
		script.answerOption = new int[3];
		return Engine.Prefab(mg);
	}
}
