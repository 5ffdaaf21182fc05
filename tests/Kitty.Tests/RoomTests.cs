/*
 * Checks the room: the stats panel, the menu buttons and the kitten's needs, rewards, levels,
 * saving and loss. Tests drive it with waits, clicks, holds and looks, and read both the printed
 * scene and KittyAI's public fields. A stat is set either in the save before the room loads or on
 * the live kitten afterwards. Random.seed is set just before a Pour Milk click because that
 * click's roll decides whether the second cat comes. The bowl at (-2, 0, -6), the toilet dirt at
 * (-3, 0, 5) and the toy at (-7, 0, -7) are found in the look output by their positions.
 */
using UnityEngine;
using Xunit;

public class RoomTests {

	[Fact]
	public void StatsPanelNamesTheKittenAndHerNeedsDrainWithTime() {
		Game.Launch();
		Game.Saved();
		// Ten seconds from 100 lower satiety by 15, happiness by 10 and liveliness by 5.
		Assert.Contains("label: Nickname: Tom Satiety: 85 Happiness: 90 Liveliness: 95 Level: 1(0%)", Game.Play("Room", "wait 10"));
	}

	[Fact]
	public void MenuShowsTheRoomButtonsAndHideMenuHidesThem() {
		Game.Launch();
		Game.Saved();
		// The full list of buttons, in order, that the open menu shows.
		Assert.Contains("button: Hide Menu\nbutton: Pour Milk\nbutton: Clean Toilet\nbutton: Mini Games\nbutton: Give a Toy\n" +
			"button: Switch Camera\nbutton: Wardrobe\nbutton: Save and Exit", Game.Menu());
		Game.Play(null, "click Hide Menu");
		string hidden = Game.Play(null, "wait 0");
		Assert.Contains("button: Menu", hidden);
		Assert.DoesNotContain("Pour Milk", hidden);
	}

	[Fact]
	public void HungryKittenCriesAtTheEmptyBowlThenEatsTheMilkToAHundred() {
		Game.Launch();
		Game.Saved(satiety: 21);
		// Starting from 21, eight seconds of draining leave her hungry, and she cries at the bowl
		// while its milk is still hidden.
		string crying = Game.Menu("wait 8\nlook");
		Assert.Contains("sound: meow", crying);
		Assert.Contains("Milk Untagged (-2, 0, -6) hidden", crying);
		// With seed 0 the pour's roll keeps the second cat away, which the disabled Kitty2 below
		// confirms.
		Random.seed = 0;
		Game.Play(null, "click Pour Milk");
		Assert.False(Game.Kitty2.enabled);
		Assert.Contains("Milk Untagged (-2, 0, -6) milk", Game.Play(null, "wait 5\nlook"));
		string fed = Game.Play(null, "wait 10\nlook");
		// Eating gives 10 experience, which is 10% of a NextExp of 100.
		Assert.Contains("Level: 1(10%)", fed);
		Assert.Contains("EmptyBowl Untagged (-2, 0, -6) bowl", fed);
		// The check uses a range because satiety keeps draining while she eats.
		Assert.InRange(Game.Kitty.satiety, 95, 100);
	}

	[Fact]
	public void SecondCatComesAtTwentyOnItsRollEatsAndEmptiesTheBowl() {
		Game.Launch();
		Game.Saved();
		Game.Menu();
		// With seed 14 the pour's roll brings the second cat, whose satiety starts at 20.
		Random.seed = 14;
		Game.Play(null, "click Pour Milk");
		Assert.True(Game.Kitty2.enabled);
		Assert.Equal(20, Game.Kitty2.satiety);
		Assert.Matches(@"Kitty2 Untagged \S+ \S+ \S+ A_eat", Game.Play(null, "wait 7\nlook"));
		// Five more seconds of eating take Kitty2 to 100 and empty the bowl.
		string emptied = Game.Play(null, "wait 5\nlook");
		Assert.Contains("EmptyBowl Untagged (-2, 0, -6) bowl", emptied);
		Assert.Equal(100, Game.Kitty2.satiety);
		// One meal empties the bowl once: milk poured after it stays.
		Assert.Contains("Milk Untagged (-2, 0, -6) milk", Game.Play(null, "click Pour Milk\nwait 1\nlook"));
	}

	[Fact]
	public void KittenCriesAtADirtyToiletAndUsesItOnceCleaned() {
		Game.Launch();
		Game.Saved();
		Game.Menu();
		// These are set on the live kitten after the room loads, because Saved writes no toilet
		// value.
		Game.Kitty.toilet = 30;
		Game.Kitty.isToiletClear = false;
		string crying = Game.Play(null, "wait 7\nlook");
		Assert.Contains("sound: meow", crying);
		Assert.Contains("Dirt Untagged (-3, 0, 5) dirt", crying);
		Assert.Contains("Dirt Untagged (-3, 0, 5) hidden", Game.Play(null, "click Clean Toilet\nlook"));
		// Nine seconds let her use the cleaned toilet, which gives 10 experience.
		Assert.Contains("Level: 1(10%)", Game.Play(null, "wait 9"));
	}

	[Fact]
	public void TiredKittenSleepsInBedForThirtyAndBluntClawsTakeHerToThePoleForTen() {
		Game.Launch();
		// Endurance 19.5 drops far enough within six seconds that she sleeps; the pattern allows
		// only positions around (11–12, 0, 5–6).
		Game.Saved(endurance: 19.5f);
		Assert.Matches(@"Kitty Player \(1[12]\.\d+, 0, [56]\.\d+\) C_idle", Game.Play("Room", "wait 6\nlook"));
		// The sleep gives 30 experience.
		Assert.Contains("Level: 1(30%)", Game.Play(null, "wait 10"));
		// Claws are set to 20 after the sleep; four seconds later she is at the pole, and six more
		// seconds bring experience to 40%.
		Game.Kitty.sharpClaws = 20;
		Assert.Matches(@"Kitty Player \S+ \S+ \S+ A_nail_pole_idle", Game.Play(null, "wait 4\nlook"));
		Assert.Contains("Level: 1(40%)", Game.Play(null, "wait 6"));
	}

	[Fact]
	public void KittenCatchesTheWanderingToyForTenStarsAndTheToysExperience() {
		Game.Launch();
		Game.Saved();
		// One second after Give a Toy, the toy has left its spot at (-7, 0, -7).
		Assert.DoesNotContain("Toy Untagged (-7, 0, -7)", Game.Menu("click Give a Toy\nwait 1\nlook"));
		string caught = Game.Play(null, "wait 10\nlook");
		Assert.Contains("sound: catch", caught);
		Assert.Contains("Toy Untagged (-7, 0, -7)", caught);
		// A catch gives 10 stars and adds the toy's experience, so curExp falls between 2 and 15;
		// the toy at myWaypoint[5] then has a toyExp of 0.
		Assert.Equal(10, Game.Kitty.stars);
		Assert.InRange(Game.Kitty.curExp, 2, 15);
		Assert.Equal(0, Game.Kitty.myWaypoint[5].GetComponent<Toy>().toyExp);
	}

	[Fact]
	public void HoldingOnTheFloorSendsHerThereAndHoldingOnHerPetsHer() {
		Game.Launch();
		Game.Saved(happiness: 50);
		// Holding on the floor moves her to the point held, (4, 0, 2).
		Assert.Contains("Kitty Player (4, 0, 2)", Game.Play("Room", "hold Floor 3 4 0 2\nlook"));
		float happiness = Game.Kitty.happiness;
		// Press and Frames run exactly one frame by hand, so the effect and the happiness gain are
		// read before the wait ends the petting.
		Engine.Press("Player", null);
		Engine.Frames(1);
		Assert.True(Game.Kitty.effects[2].particleSystem.enableEmission);
		// One frame of petting adds about 4 happiness; the range allows for drain.
		Assert.InRange(Game.Kitty.happiness, happiness + 3.9f, happiness + 4.1f);
		Game.Play(null, "wait 0");
		Assert.False(Game.Kitty.effects[2].particleSystem.enableEmission);
	}

	[Fact]
	public void SwitchCameraCyclesThroughViewsZeroOneAndTwo() {
		Game.Launch();
		Game.Saved();
		Game.Menu();
		// The first switch gives a camera height of 8, the second (8, 6, -8) and the third (0,
		// 13.5, -7.5).
		Assert.Matches(@"Camera MainCamera \(\S+, 8, ", Game.Play(null, "click Switch Camera\nlook"));
		Assert.Contains("Camera MainCamera (8, 6, -8)", Game.Play(null, "click Switch Camera\nlook"));
		Assert.Contains("Camera MainCamera (0, 13.5, -7.5)", Game.Play(null, "click Switch Camera\nlook"));
	}

	[Fact]
	public void LevelUpResetsExperienceAndRaisesTheThresholdByAFifth() {
		Game.Launch();
		Game.Saved(exp: 100);
		// An experience of 100 reaches NextExp 100 at once, so the first frame levels her up.
		string up = Game.Play("Room", "wait 0");
		Assert.Contains("sound: levelup", up);
		Assert.Contains("Level: 2(0%)", up);
		Assert.Equal(120, Game.Kitty.nextExp);
		// Each threshold is the last one times 1.2, rounded: 120 times 1.2 is 144, and 144 times
		// 1.2 is 172.8, which becomes 173.
		foreach (float next in new float[] { 144, 173 }) {
			// Setting curExp to the threshold forces the next level-up in a single frame.
			Game.Kitty.curExp = (int)Game.Kitty.nextExp;
			Game.Play(null, "wait 0");
			Assert.Equal(next, Game.Kitty.nextExp);
		}
		// Starting from level 1, three level-ups reach level 4.
		Assert.Equal(4, Game.Kitty.catLevel);
	}

	[Fact]
	public void SaveAndExitSavesTheStatsAndPositionAndOpensTheMainMenuWithContinue() {
		Game.Launch();
		Game.Saved();
		// The waits drain satiety to about 95.5 and endurance to about 98.5 before the save, which
		// fall within the ranges checked.
		string menu = Game.Menu("wait 3\nclick Save and Exit\nwait 1");
		Assert.Contains("scene: MainMenu", menu);
		Assert.Contains("button: Continue Game", menu);
		Assert.InRange(PlayerPrefs.GetFloat("Satiety"), 95, 96);
		Assert.InRange(PlayerPrefs.GetFloat("Endurance"), 98, 99);
		// A nonzero X shows that the position was written.
		Assert.NotEqual(0, PlayerPrefs.GetFloat("PosX"));
		Vector3 saved = new Vector3(PlayerPrefs.GetFloat("PosX"), PlayerPrefs.GetFloat("PosY"), PlayerPrefs.GetFloat("PosZ"));
		Game.Play("Room", "");
		// Reloading the room puts her within 0.2 of the saved spot.
		Assert.InRange(Vector3.Distance(saved, Game.Kitty.transform.position), 0, 0.2f);
	}

	[Fact]
	public void KittenRunsAwayAtMinusTwentyStoppingTimeUntilOkayOpensTheMainMenuWithoutContinue() {
		Game.Launch();
		// Happiness of -19.9 passes -20 within the first second.
		Game.Saved(happiness: -19.9f);
		string lost = Game.Play("Room", "wait 1");
		Assert.Contains("window:\nlabel: Unfortunately your kitten", lost);
		Assert.Contains("button: Okay :(", lost);
		// The loss window stops time by setting timeScale to 0.
		Assert.Equal(0, Time.timeScale);
		string menu = Game.Play(null, "click Okay :(\nwait 1");
		// Okay clears CatExist, so the main menu offers no Continue button.
		Assert.Equal(0, PlayerPrefs.GetInt("CatExist"));
		Assert.Contains("scene: MainMenu", menu);
		Assert.DoesNotContain("Continue Game", menu);
	}

	[Fact]
	public void BannersXHidesItUntilItShowsAgainAfterFortyFiveSeconds() {
		Game.Launch();
		Game.Saved();
		Assert.Contains("ad: banner hidden", Game.Play("Room", "click X"));
		// For 44 of the 45 seconds neither the X button nor the banner comes back; the 45th second
		// brings both.
		string hidden = Game.Play(null, "wait 44");
		Assert.DoesNotContain("button: X", hidden);
		Assert.DoesNotContain("ad: banner shown", hidden);
		string shown = Game.Play(null, "wait 1");
		Assert.Contains("ad: banner shown", shown);
		Assert.Contains("button: X", shown);
	}
}
