// Drives the game as the start joins it: the scenes that examples/Play builds, the engine stand-in's
// frame loop and typed commands, and a save file of the tests' own.
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game {

	// A new launch: an empty save, the engine's settings as at start, no mini game played yet.
	public static void Launch() {
		string save = Path.Combine(Path.GetTempPath(), "kitty-tests-prefs.txt");
		File.Delete(save);
		PlayerPrefs.path = save;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Random.seed = 1;
		Minigame1.score = Minigame1.highScore = Minigame2.score = Minigame2.highScore = Minigame3.score = Minigame3.highScore = 0;
		Scenes.Register();
	}

	// A kitten named Tom, saved as MainMenu's Play saves one, with the stats given.
	public static void Saved(float satiety = 100, float happiness = 100, float endurance = 100, int exp = 0, int level = 1) {
		PlayerPrefs.SetString("CatName", "Tom");
		PlayerPrefs.SetFloat("Satiety", satiety);
		PlayerPrefs.SetFloat("Happiness", happiness);
		PlayerPrefs.SetFloat("Endurance", endurance);
		PlayerPrefs.SetInt("CurExp", exp);
		PlayerPrefs.SetInt("CatLevel", level);
		PlayerPrefs.SetFloat("NextExp", 100);
		PlayerPrefs.SetInt("CatExist", 1);
	}

	// Loads the scene (or goes on in the one loaded) and runs the commands; returns what was printed.
	public static string Play(string scene, string commands) {
		var output = new StringWriter();
		Engine.Out = output;
		if (scene != null)
			Engine.Load(scene);
		Engine.Run(new StringReader(commands), output);
		return output.ToString();
	}

	public static T Find<T>(string tag) where T : Component { return GameObject.FindGameObjectWithTag(tag).GetComponent<T>(); }

	public static KittyAI Kitty { get { return Find<GameCore>("GameCore").KA; } }

	public static KittyAI_2 Kitty2 { get { return Find<GameCore>("GameCore").Kitty2.GetComponent<KittyAI_2>(); } }

	// The room with its menu open.
	public static string Menu(string commands = "") { return Play("Room", "click Menu\n" + commands); }

	// The click on mini game three's right or a wrong answer, by the text it shows.
	public static string Answer(bool right) {
		var game = Find<Minigame3>("Minigame3");
		int answer = (int)typeof(Minigame3).GetField("rightAnswer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
		if (!right)
			answer = answer % 3 + 1;
		return "click " + Regex.Replace(LManager.catMind[game.answerOption[answer - 1]], @"\s+", " ").Trim();
	}
}
