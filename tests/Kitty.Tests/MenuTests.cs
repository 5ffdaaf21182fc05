/*
 * Checks the splash screen, the main menu and the ads they ask for. Each test starts a fresh
 * launch and may save a kitten first, then loads a scene and reads what was printed. A later Play
 * with a null scene goes on in the scene already loaded, so a test can split one wait into the
 * moments just before and just after a deadline.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void SplashClearsFirstLoadLoadsTheInterstitialAndOpensTheMainMenuAfterThreeSeconds() {
		Game.Launch();
		// FirstLoad starts at 1 so the check below shows the splash resets it to 0.
		PlayerPrefs.SetInt("FirstLoad", 1);
		// 2.8 seconds is just short of the three-second switch; the next Play adds 0.2 to reach it
		// without reloading.
		string splash = Game.Play("Advertisement", "wait 2.8");
		Assert.Equal(0, PlayerPrefs.GetInt("FirstLoad"));
		Assert.Contains("ad: interstitial loaded", splash);
		Assert.DoesNotContain("scene: MainMenu", splash);
		Assert.Contains("scene: MainMenu", Game.Play(null, "wait 0.2"));
	}

	/// <summary>
	/// An empty name is the invariant culture, which is not Russian, so English shows and the other
	/// language is 1, which is Russian; with ru-RU Russian shows and 0 turns it back to English.
	/// </summary>
	[Theory]
	[InlineData("", "button: Start New Game", 1, "button: Начать Новую Игру")]
	[InlineData("ru-RU", "button: Начать Новую Игру", 0, "button: Start New Game")]
	public void TextsAreEnglishUnlessTheSystemLanguageIsRussianOrAnotherIsApplied(string culture, string newGame, int other, string otherNewGame) {
		// The UI culture is process-wide, so it is put back in finally and later tests do not run
		// in Russian.
		CultureInfo before = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try {
			Game.Launch();
			Assert.Contains(newGame, Game.Play("MainMenu", "wait 1"));
			// A chosen language shows at once and stays on the next scene. LManager's object is the
			// scene's first.
			PlayerPrefs.SetInt("MyLanguage", other);
			Game.Find<LManager>("Untagged").ApplyLanguage();
			// wait 0 prints the screen again with no time passing, so the new text is shown to
			// appear at once.
			Assert.Contains(otherNewGame, Game.Play(null, "wait 0"));
			// Reloading MainMenu shows the choice was saved and not just kept by the scene.
			Assert.Contains(otherNewGame, Game.Play("MainMenu", "wait 1"));
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
	}

	[Fact]
	public void DisableSoundIsSavedMutesTheGameAndTheNextLaunchOffersEnableSound() {
		Game.Launch();
		Game.Saved();
		Game.Play("MainMenu", "wait 1\nclick Disable sound");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundDisabled"));
		// Continue Game opens the room, and with sound disabled no music line is printed there.
		Assert.DoesNotContain("sound: music", Game.Play(null, "click Continue Game"));
		Assert.Contains("button: Enable sound", Game.Play("MainMenu", "wait 1"));
	}

	[Fact]
	public void NewKittenCutsTheNameKeepsTheSkinInRangeGoesBackAndSavesAFreshKitten() {
		Game.Launch();
		// The stats differ from a fresh kitten's, so the check at the end proves Play overwrites
		// them.
		Game.Saved(satiety: 30, exp: 50, level: 7);
		Game.Play("MainMenu", "wait 1\nclick Start New Game");
		// Back and Escape both return to the first menu, which the Quit button shows.
		Assert.Contains("button: Quit", Game.Play(null, "click Back"));
		Game.Play(null, "click Start New Game");
		Assert.Contains("button: Quit", Game.Play(null, "key Escape"));
		// <<< from the first skin stays at skin0, and four >>> go 1, 2, 3, 3, so the skin stays
		// within 0 to 3.
		string skins = Game.Play(null, "click Start New Game\nclick <<<\nlook\nclick >>>\nclick >>>\nclick >>>\nclick >>>\nlook");
		Assert.Matches(@"MenuCatRender Untagged \S+ \S+ \S+ skin0(.|\n)*MenuCatRender Untagged \S+ \S+ \S+ skin3", skins);
		// Of the 21 letters typed, only the first 16 are kept.
		Assert.Contains("textfield: ABCDEFGHIJKLMNOP\n", Game.Play(null, "type ABCDEFGHIJKLMNOPQRSTU"));
		Assert.Contains("scene: Room", Game.Play(null, "click Play"));
		Assert.Equal("ABCDEFGHIJKLMNOP", PlayerPrefs.GetString("CatName"));
		// Skin 3 comes from the clamp above; the needs are back at 100, with level 1, no
		// experience, a threshold of 100 and the kitten marked as existing.
		Assert.Equal(new float[] { 3, 100, 100, 100, 1, 0, 100, 1 }, new float[] { PlayerPrefs.GetInt("CatSkin"), PlayerPrefs.GetFloat("Satiety"),
			PlayerPrefs.GetFloat("Happiness"), PlayerPrefs.GetFloat("Endurance"), PlayerPrefs.GetInt("CatLevel"), PlayerPrefs.GetInt("CurExp"),
			PlayerPrefs.GetFloat("NextExp"), PlayerPrefs.GetInt("CatExist") });
	}

	[Fact]
	public void ContinueShowsOnlyForASavedKittenAndOpensTheRoomWithItsStats() {
		Game.Launch();
		// A fresh launch has no CatExist, so no Continue button is shown.
		Assert.DoesNotContain("Continue Game", Game.Play("MainMenu", "wait 1"));
		Game.Saved(satiety: 50, happiness: 60, endurance: 70, exp: 30);
		string room = Game.Play("MainMenu", "wait 1\nclick Continue Game");
		// 30 experience out of a NextExp of 100 shows as 30%.
		Assert.Contains("label: Nickname: Tom Satiety: 50 Happiness: 60 Liveliness: 70 Level: 1(30%)", room);
	}

	[Fact]
	public void QuitAsksForTheInterstitialAndEndsTheRunAfterThreeSeconds() {
		Game.Launch();
		// The click comes at one second; 2.8 seconds later the run is still going, and 0.3 more
		// passes the three-second mark.
		string waiting = Game.Play("MainMenu", "wait 1\nclick Quit\nwait 2.8");
		Assert.Contains("ad: interstitial loaded", waiting);
		// The leading newline matches only the engine's own quit line and not the Quit button.
		Assert.DoesNotContain("\nquit", waiting);
		Assert.EndsWith("\nquit\n", Game.Play(null, "wait 0.3\nlook"));
	}

	[Fact]
	public void FirstMainMenuOfALaunchLoadsTheBannerAndShowsTheInterstitialOnce() {
		Game.Launch();
		// Launch reset FirstLoad, so this is the launch's first main menu, and the interstitial
		// falls between loading the banner and showing it.
		Assert.Contains("ad: banner loaded\nad: interstitial shown\nad: banner shown", Game.Play("MainMenu", "wait 1"));
		// FirstLoad stays at 1 for the rest of the launch, and the second visit below shows only
		// the banner.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstLoad"));
		string again = Game.Play("MainMenu", "wait 1");
		Assert.Contains("ad: banner shown", again);
		Assert.DoesNotContain("interstitial", again);
	}
}
