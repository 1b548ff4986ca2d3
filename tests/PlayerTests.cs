/*
 * Checks the player in scenes from Scene.Build, driving them a frame at a time with Play's helpers
 * and reading back Player, Walk_Basic, the engine log and the button list. Start fixes the random
 * seed at 7, and rolled values are still checked as ranges.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
	[Fact]
	public void IntroTypesLetterByLetterWhileFrozenAndSpaceFreesMovement()
	{
		Start(dismiss: false);
		Frames(50);
		// One build frame and 50 more are expected to show exactly the first 11 characters of
		// word.
		Assert.Equal(((string)P.word).Substring(0, 11), P.begTex.text);
		Assert.True(Walk.freeze && P.invisible);
		Hold(KeyCode.RightArrow, 10);
		Assert.Equal(0, P.transform.position.x);

		Key(KeyCode.Space);
		Frames(20);
		Assert.Equal("", P.begTex.text);
		Assert.False(Walk.freeze || P.invisible);
	}

	[Theory]
	[InlineData(0, 100, "Shortsword (+2)")]
	[InlineData(1, 200, "Shortsword (+2)")]
	[InlineData(2, 120, "Broadsword (+3)")]
	[InlineData(3, 100, "Shortsword (+2)")]
	public void ClassSetsHPAndWeapon(int clas, int hp, string weapon)
	{
		Start(clas);
		Assert.Equal(hp, P.HP);
		Assert.Equal(weapon, P.sGUI.text);
	}

	[Fact]
	public void WalkMovesAtItsSpeed()
	{
		Start();
		// 50 frames of 0.02 s at speed 20 move the player 20 units right, and 25 frames move it 10
		// down.
		Hold(KeyCode.RightArrow, 50);
		Hold(KeyCode.DownArrow, 25);
		Assert.Equal(20, P.transform.position.x, 3);
		Assert.Equal(-10, P.transform.position.y, 3);
	}

	[Fact]
	public void SwordSetsItsStatsAndHudShowsThem()
	{
		Start();
		(P.sword, P.HP, P.MP, P.gold, P.scrap) = (4, 90, 30, 15, 7);
		Frames(1);
		Assert.Equal((99, 1, 4, 55), (P.minRange, P.sound, P.DMG, P.CD));
		Assert.Equal(("Magic Staff (+4)", "90/30", "Score: 15", "7"), (P.sGUI.text, P.hGUI.text, P.qText.text, P.goldText.text));
		// Setting sword to 0 is expected to leave the last weapon's text and stats in place.
		P.sword = 0;
		Frames(1);
		Assert.Equal(("Magic Staff (+4)", 99), (P.sGUI.text, P.minRange));
	}

	[Fact]
	public void ClickOnEnemyInRangeHitsItOnceACooldown()
	{
		Start();
		var goblin = Near(Scene.goblin, 10, 0).GetComponent<Enemy>();
		// The far goblin is 40 units up, out of reach, and Frames(1) starts both copies before any
		// click.
		var far = Near(Scene.goblin, 0, 40).GetComponent<Enemy>();
		Frames(1);
		Click(0, goblin.transform.position);
		int dmg = 10 - goblin.HP;
		Assert.InRange(dmg, 1, 4);
		Assert.Contains(Engine.log, l => l.StartsWith("sound: swordClash"));
		Assert.Equal("" + dmg, Numbers.Single().text);
		Assert.Equal(P.CD - 1, P.attackTimer);

		// A click while the timer runs is expected to leave the goblin's HP alone.
		Click(0, goblin.transform.position);
		Assert.Equal(10 - dmg, goblin.HP);
		// After 40 frames the far goblin still takes nothing, but the near one takes a second hit.
		Frames(40);
		Click(0, far.transform.position);
		Assert.Equal(10, far.HP);
		Click(0, goblin.transform.position);
		Assert.True(goblin.HP < 10 - dmg);
	}

	[Theory]
	[InlineData(0, 1, 4, 50)]
	[InlineData(1, 1, 4, 48)]
	[InlineData(2, 3, 7, 50)]
	public void DamageAndManaByClass(int clas, int low, int high, int mp)
	{
		Start(clas);
		var goblin = Near(Scene.goblin, 10, 0).GetComponent<Enemy>();
		Frames(1);
		Click(0, goblin.transform.position);
		Assert.InRange(10 - goblin.HP, low, high);
		Assert.Equal(mp, P.MP);
		// Only class 1 is expected to make the hit goblin take the player as its target.
		Assert.Equal(clas == 1, goblin.PlS == Scene.player);
	}

	[Fact]
	public void LeftClickShowsAnItemRightClickPicksItUp()
	{
		Start();
		var chest = Scene.chest.GetComponent<Chest_Script>();
		var sword = Drop(chest.broadsword);
		Click(0, sword.transform.position);
		Assert.Equal("Broadsword (+3)", Numbers.Single().text);
		Click(1, sword.transform.position);
		// Object's == treats a destroyed object as null.
		Assert.True(sword == null);
		Assert.Equal(2, P.sword);
		Assert.Contains(Engine.log, l => l.StartsWith("sound: Pickup"));

		Click(1, Drop(chest.hpotion).transform.position);
		Click(1, Drop(chest.mpotion).transform.position);
		// From 100 HP and 50 MP, the potions are expected to add 25 to 49 HP and 10 to 24 MP.
		Assert.InRange(P.HP, 125, 149);
		Assert.InRange(P.MP, 60, 74);
		Click(1, Drop(chest.speedboots).transform.position);
		Assert.Equal(22, Walk.speed);
		Click(1, Drop(chest.speedboots2).transform.position);
		Assert.Equal(25, Walk.speed);
	}

	/// <summary>
	/// A network spawn logs the copy. At (20, 20) the item's box is clear of the player at the
	/// origin and of the chest at (0, 25).
	/// </summary>
	static GameObject Drop(GameObject item) => (GameObject)Network.Instantiate(item, new Vector3(20, 20, 0), Quaternion.identity, 0);

	[Fact]
	public void CraftingOffersTwoAndChargesOnlyWhatCanBePaid()
	{
		Start();
		Key(KeyCode.C);
		Assert.Equal(2, Engine.buttons.Count(b => b.text.StartsWith("Craft ")));
		(P.craftable_1, P.craftable_2, P.scrap) = (7, 2, 20);
		// ClickGui takes GUI coordinates with y from the top. With 20 scrap, the first craft gives
		// sword 1 and scrap stays at 20.
		ClickGui(300, 250);
		Assert.Equal((1, 20), (P.sword, P.scrap));
		P.scrap = 60;
		ClickGui(300, 250);
		ClickGui(300, 310);
		// From 60 scrap, the two crafts are expected to leave 5 scrap, sword 2 and walk speed 25.
		Assert.Equal((2, 5, 25), (P.sword, P.scrap, Walk.speed));

		Key(KeyCode.C);
		// Buttons are cleared each frame, so once the menu is closed none are drawn.
		Frames(1);
		Assert.Empty(Engine.buttons);
	}

	[Fact]
	public void HealerClickOnAPlayerSpawnsAHealCircle()
	{
		Start(3);
		(P.HP, Random.seed) = (50, 1);
		// With HP 50 and seed 1, the click is expected to spend 1 MP and set the timer to 74.
		Click(0, P.transform.position);
		Assert.Equal((49, 74), (P.MP, P.attackTimer));
		Assert.Contains(Engine.log, l => l.StartsWith("network: spawned healcircle(Clone)"));
		Frames(7);
		Assert.InRange(P.HP, 51, 59);
		Assert.Equal(("+" + (P.HP - 50), 45), (Numbers.Single().text, Numbers.Single().fontSize));
		Assert.DoesNotContain(Engine.objects, o => o.name == "healcircle(Clone)");
		// A click while the timer runs is expected to spend no MP.
		Click(0, P.transform.position);
		Assert.Equal(49, P.MP);
	}

	[Fact]
	public void DeathShowsItsScreenAndMainMenuDisconnects()
	{
		Start();
		P.HP = 0;
		Frames(1);
		Assert.True(P.Dead && P.invisible && Walk.freeze);
		Assert.False(Scene.player.renderer.enabled || Scene.player.collider.enabled);
		Assert.Equal(new[] { "YOU DIED...", "Score: 0", "Main Menu" }, Engine.buttons.Select(b => b.text));
		// The point (300, 370) falls on Main Menu, and pressing it disconnects.
		ClickGui(300, 370);
		Assert.False(Engine.running);
	}

	[Fact]
	public void FinishAfterTheIntroTypesTheEndingAndSpaceDisconnects()
	{
		Start(dismiss: false);
		P.transform.position = Scene.finish.transform.position;
		Frames(2);
		// Standing on the finish during the intro does nothing, and only after Space does reaching
		// it end the game.
		Assert.False(P.finish);
		P.transform.position = new Vector3();
		Key(KeyCode.Space);
		Frames(5);
		P.transform.position = Scene.finish.transform.position;
		Frames(50);
		Assert.True(P.finish && Walk.freeze);
		Assert.StartsWith("I came out", P.begTex.text);
		Key(KeyCode.Space);
		Assert.False(Engine.running);
	}

	[Fact]
	public void OtherPeersCopyLosesItsHudAndStops()
	{
		Start(players: 2);
		// The copy was built second, at x 10, and is not mine.
		var copy = GameObject.FindGameObjectsWithTag("Player")[1].GetComponent<Player>();
		Hold(KeyCode.RightArrow, 10);
		Assert.False(copy.enabled || copy.hGUI.enabled || copy.begTex.enabled);
		// Object's == reads destroyed objects as null, so these are expected to be gone.
		Assert.True(copy.cam == null && copy.bGUI == null && copy.bulb == null && copy.swordGUI == null);
		Assert.Equal(("", 10f), (copy.sGUI.text, copy.transform.position.x));
	}
}
