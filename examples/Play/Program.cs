// Does the host's part: registers the scenes, builds the first one and runs the game on typed commands.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scenes.Register();
		Engine.Load("Advertisement");
		Engine.Run(Console.In, Console.Out);
	}
}
