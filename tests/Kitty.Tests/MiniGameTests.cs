/*
 * Checks the three mini games opened from the room menu. Each test saves a kitten with full stats,
 * opens Mini Games and plays one game with taps, clicks and waits. It then checks the score, the
 * high-score key and the return to the room. Random.seed is set before a game starts so that the
 * game's draws repeat from run to run.
 */
using UnityEngine;
using Xunit;

public class MiniGameTests {

	// Seed 3 makes mini game one's first two drops a fish, then an apple.
	static string MiniGameOne(string commands) {
		// The seed is set here, after any earlier draws, so every test gets the same drops; tap
		// MG_fish then scores the first point.
		Random.seed = 3;
		return Game.Play(null, "click Mini Game One\ntap MG_fish\n" + commands);
	}

	/// <summary>
	/// A high score of 0 is beaten by the one point scored, so 1 is stored; a high score of 5 is
	/// not beaten and stays.
	/// </summary>
	[Theory]
	[InlineData(0, 1)]
	[InlineData(5, 5)]
	public void MiniGamesOfferThreeGamesAndEscapeReturnsStoringOnlyABeatenHighScore(int highScore, int stored) {
		Game.Launch();
		Game.Saved();
		PlayerPrefs.SetInt("Minigame1HS", highScore);
		Assert.Contains("button: Mini Game One\nbutton: Mini Game Two\nbutton: Mini Game Three", Game.Menu("click Mini Games"));
		MiniGameOne("key Escape");
		Assert.Equal(stored, PlayerPrefs.GetInt("Minigame1HS"));
		// wait 0 prints the room after Escape, and the stats label shows it is back.
		Assert.Contains("label: Nickname: Tom", Game.Play(null, "wait 0"));
		Assert.True(Game.Kitty.gameObject.activeSelf);
	}

	[Fact]
	public void MiniGameOneScoresFishCostsLivesForApplesAndMissedFishAndEndsWithoutLives() {
		Game.Launch();
		Game.Saved();
		Game.Menu("click Mini Games");
		Assert.Contains("label: Lives: 3 High Score: 0 Score: 1", MiniGameOne(""));
		// At 1.7 seconds the apple has dropped; tapping it costs a life but leaves the score
		// alone.
		Assert.Contains("label: Lives: 2 High Score: 0 Score: 1", Game.Play(null, "wait 1.7\ntap MG_apple"));
		// Eight seconds with no taps let a fish fall through, which costs the second life.
		Assert.Contains("label: Lives: 1 High Score: 0 Score: 1", Game.Play(null, "wait 8"));
		// Thirty more seconds use up the last life and return to the room, saving the high score
		// of 1.
		Assert.Contains("label: Nickname: Tom", Game.Play(null, "wait 30"));
		Assert.Equal(1, PlayerPrefs.GetInt("Minigame1HS"));
		Assert.Contains("button: Mini Game One\nbutton: Mini Game Two\nbutton: Mini Game Three", Game.Play(null, "click Mini Games"));
	}

	[Fact]
	public void MiniGameTwoShowsMiceAHitAddsThreeSecondsAnEmptyHoleTakesOneAndTheTimerEndsIt() {
		Game.Launch();
		Game.Saved();
		Assert.Matches(@"Hole\d MG_Mouse \S+ \S+ \S+ mouse", Game.Menu("click Mini Games\nclick Mini Game Two\nlook"));
		// gameTimer is static, so it is read without finding the game object.
		float timer = Minigame2.gameTimer;
		Assert.Contains("Score: 1", Game.Play(null, "tap MG_Mouse"));
		// A hit adds 3, less the 0.1 seconds that pass during the tap, and the values are compared
		// to three decimals.
		Assert.Equal(timer + 3 - 0.1f, Minigame2.gameTimer, 3);
		timer = Minigame2.gameTimer;
		Game.Play(null, "tap MG_Hole");
		// An empty hole takes away 1, again less the 0.1 seconds.
		Assert.Equal(timer - 1 - 0.1f, Minigame2.gameTimer, 3);
		Assert.Contains("label: Nickname: Tom", Game.Play(null, "wait 15"));
		Assert.Equal(1, PlayerPrefs.GetInt("Minigame2HS"));
	}

	[Fact]
	public void MiniGameThreeScoresTheRightAnswerTakesALifeForAWrongOneWaitsTwoSecondsAndEndsWithoutLives() {
		Game.Launch();
		Game.Saved();
		Game.Menu("click Mini Games\nclick Mini Game Three");
		// A right answer scores and leaves Attempts at 10; the wrong one below lowers it to 9.
		Assert.Contains("Score: 1 Attempts: 10", Game.Play(null, Game.Answer(true)));
		// After an answer the buttons stay hidden for two seconds: none at 1.5, back by 2.
		Assert.DoesNotContain("button:", Game.Play(null, "wait 1.5"));
		Assert.Contains("button:", Game.Play(null, "wait 0.5"));
		Assert.Contains("Score: 1 Attempts: 9", Game.Play(null, Game.Answer(false)));
		Game.Play(null, "wait 2");
		// Lives set to 1 let the next wrong answer end the game without playing through every
		// attempt.
		Game.Find<Minigame3>("Minigame3").lives = 1;
		Assert.Contains("label: Nickname: Tom", Game.Play(null, Game.Answer(false)));
		Assert.Equal(1, PlayerPrefs.GetInt("Minigame3HS"));
	}
}
