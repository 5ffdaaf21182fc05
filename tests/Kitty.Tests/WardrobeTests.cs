/*
 * Checks the wardrobe: its hats and toys need a kitten level, the choices are saved as HatNum and
 * ToyNum, and Back places the chosen item in the room. Also checks that the LevelUp effect removes
 * itself after its kill time.
 */
using UnityEngine;
using Xunit;

public class WardrobeTests {

	[Fact]
	public void HatsNeedTheirLevelAndPutOnSavesTheHatThatTheKittenWears() {
		Game.Launch();
		Game.Saved(level: 5);
		// With HatNum 1 the wardrobe opens on hat1, and one >>> moves to hat2, which needs level
		// 8.
		PlayerPrefs.SetInt("HatNum", 1);
		PlayerPrefs.SetInt("ToyNum", 2);
		Assert.Contains("button: Put On", Game.Menu("click Wardrobe"));
		Game.Play(null, "click >>>");
		string hat2 = Game.Play(null, "wait 0");
		Assert.Contains("label: Reqired level: 8 or more", hat2);
		Assert.DoesNotContain("Put On", hat2);
		// Two <<< from hat2 reach hat0, which level 5 may wear; Back shows it on the kitten at
		// height 1 in place of hat1.
		string worn = Game.Play(null, "click <<<\nclick <<<\nclick Put On\nclick Back\nlook");
		Assert.Equal(0, PlayerPrefs.GetInt("HatNum"));
		Assert.Matches(@"hat0\(Clone\) Untagged \(\S+, 1, \S+\) hat0", worn);
		Assert.DoesNotContain("hat1(Clone)", worn);
	}

	[Fact]
	public void ToysNeedTheirLevelApplySavesTheToyInTheRoomAndBackReturnsThere() {
		Game.Launch();
		Game.Saved(level: 5);
		PlayerPrefs.SetInt("ToyNum", 2);
		Game.Menu("click Wardrobe");
		// With ToyNum 2 the toys open on toy2, which needs level 9; <<< then picks toy1.
		Assert.Contains("label: Reqired level: 9 or more", Game.Play(null, "click Cat Toys"));
		Game.Play(null, "click <<<\nclick Apply");
		Assert.Equal(1, PlayerPrefs.GetInt("ToyNum"));
		string room = Game.Play(null, "click Back\nlook");
		Assert.Contains("toy1(Clone) Untagged (-7, 0, -7) toy1", room);
		Assert.DoesNotContain("toy2(Clone)", room);
		// The toy stands at its room spot and not at (-4, 10, -10).
		Assert.DoesNotContain("toy1(Clone) Untagged (-4, 10, -10)", room);
		Assert.Contains("button: Hide Menu", room);
	}

	[Fact]
	public void AnEffectRemovesItselfAfterItsKillTime() {
		Game.Launch();
		Game.Saved(exp: 100);
		// With 100 experience she levels up on the first frame, which spawns LevelUp; it is still
		// there at 1.5 seconds and gone by 2.
		Assert.Contains("LevelUp(Clone)", Game.Play("Room", "look"));
		Assert.Contains("LevelUp(Clone)", Game.Play(null, "wait 1.5\nlook"));
		Assert.DoesNotContain("LevelUp(Clone)", Game.Play(null, "wait 0.5\nlook"));
	}
}
