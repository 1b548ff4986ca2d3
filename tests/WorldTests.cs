/*
 * Checks the world around the player on fresh scenes from Play.Start. It covers the camera, music,
 * floating numbers, the chest, enemy scaling, targeting and attacks, rewards, boss minions, the
 * door and the ground. Expected numbers trace back to Scene's prefabs, such as the goblin's 10 HP,
 * 3 damage and 60-frame cooldown, and to the 0.02 s frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	[Fact]
	public void CameraFollowsThePlayerAndKeepsItsDepth()
	{
		Start();
		Hold(KeyCode.UpArrow, 25);
		Hold(KeyCode.LeftArrow, 50);
		var at = P.cam.transform.position;
		// 25 frames up and 50 left put the player at (-20, 10), and the camera follows there while
		// staying at depth -10.
		Assert.Equal((P.transform.position.x, P.transform.position.y, -10f), (at.x, at.y, at.z));
	}

	[Fact]
	public void MusicStartsLoopedOnceInItsBox()
	{
		Start();
		P.transform.position = new Vector3(-205, -606, 0);
		Frames(2);
		Assert.DoesNotContain("music: music1", Engine.log);
		// The player enters the box, steps out to x -300 and comes back, yet the music must be
		// logged only once.
		foreach (var x in new[] { -208, -300, -208 })
		{
			P.transform.position = new Vector3(x, -590, 0);
			Frames(2);
		}
		Assert.Single(Engine.log.Where(l => l == "music: music1"));
		var audio = P.cam.GetComponent<AudioSource>();
		Assert.Equal(("music1", true), (audio.clip.name, audio.loop));
	}

	[Fact]
	public void FloatingNumberRisesTenUnitsASecondAndGoesAfterOne()
	{
		Start();
		var number = (GameObject)Object.Instantiate(P.targetter, new Vector3(0, 0, -3), Quaternion.identity);
		Frames(25);
		// 25 frames is 0.5 s, so rising at 10 units a second lifts the number 5.
		Assert.Equal(5, number.transform.position.y, 3);
		Frames(24);
		Assert.False(number == null);
		Frames(2);
		// The number is still there at 49 frames (0.98 s) and gone by 51 (1.02 s).
		Assert.True(number == null);
	}

	[Fact]
	public void ClickedChestDropsWithinReachAndGoes()
	{
		Start();
		var at = Scene.chest.transform.position;
		Click(0, at);
		Assert.True(Scene.chest == null);
		// Placed objects keep their prefab's name, so only copies from Instantiate end in (Clone).
		// The collider check leaves out floating numbers.
		var drops = Engine.objects.Where(o => o.name.EndsWith("(Clone)") && o.collider != null).ToArray();
		Assert.NotEmpty(drops);
		Assert.All(drops, d => Assert.True(System.Math.Abs(d.transform.position.x - at.x) <= 6 && d.transform.position.y == at.y + 3));
	}

	[Theory]
	[InlineData(1, 10, 3)]
	[InlineData(2, 10, 4)]
	[InlineData(3, 15, 4)]
	[InlineData(4, 20, 4)]
	public void EnemiesScaleWithPlayersButNotTheBoss(int players, int hp, int dmg)
	{
		Start(players: players);
		var goblin = GameObject.FindGameObjectsWithTag("Goblin")[0].GetComponent<Enemy>();
		Assert.Equal((hp, hp, dmg), (goblin.HP, goblin.maxHP, goblin.DMG));
		// The boss keeps 150 HP and 10 damage at every player count tried.
		Assert.Equal((150, 10), (Scene.boss.GetComponent<Enemy>().HP, Scene.boss.GetComponent<Enemy>().DMG));
	}

	[Fact]
	public void EnemyTargetsTheNearestPlayer()
	{
		Start(players: 3);
		var goblin = Scene.Place(Scene.goblin, -200, 0).GetComponent<Enemy>();
		Frames(101);
		// Players stand at x 0, 10 and 20, so from x -200 the first is nearest and from x 200 the
		// third.
		Assert.Equal(GameObject.FindGameObjectsWithTag("Player")[0], goblin.PlS);
		goblin.transform.position = new Vector3(200, 0, 0);
		Frames(100);
		Assert.Equal(GameObject.FindGameObjectsWithTag("Player")[2], goblin.PlS);
	}

	[Theory]
	[InlineData(0, 2, 4)]
	[InlineData(1, 1, 2)]
	public void EnemyChasesAndAttacksWithItsCooldown(int clas, int low, int high)
	{
		Start(clas);
		int hp = P.HP;
		P.transform.position = new Vector3(0, 200, 0);
		var goblin = Near(Scene.goblin, 40, 0).GetComponent<Enemy>();
		// After 102 frames the goblin should be chasing, and 5 more frames must close the gap.
		Frames(102);
		float distance = Vector3.Distance(goblin.transform.position, P.transform.position);
		Frames(5);
		Assert.True(Vector3.Distance(goblin.transform.position, P.transform.position) < distance);
		Until(() => P.HP < hp);
		Assert.InRange(hp - P.HP, low, high);
		Assert.Contains(Engine.log, l => l.StartsWith("sound: Jab"));
		Assert.Equal(goblin.CD - 1, goblin.attackTimer);
		hp = P.HP;
		// The next hit must come no sooner than CD - 1 frames.
		Assert.InRange(Until(() => P.HP < hp), goblin.CD - 1, 300);

		// Only the top roll, DMG+1, is drawn large.
		(P.HP, goblin.CD) = (10000, 1);
		var seen = new HashSet<TextMesh>();
		// Huge HP keeps the player alive while cooldown 1 makes hits come fast, and every number
		// seen is collected.
		for (int i = 0; i < 300; i++, Engine.Frame())
			seen.UnionWith(Numbers);
		Assert.Contains(seen, t => t.text == "" + (goblin.DMG + 1));
		Assert.All(seen, t => Assert.Equal(t.text == "" + (goblin.DMG + 1), t.fontSize == 45));
	}

	/// <summary>
	/// Runs frames until done holds, at most 300, and returns how many ran. On timeout it returns
	/// 301, because the failing check still increments.
	/// </summary>
	static int Until(System.Func<bool> done)
	{
		int frames = 0;
		while (!done() && frames++ < 300)
			Engine.Frame();
		return frames;
	}

	[Fact]
	public void EnemyWandersFromAnInvisibleOrFarPlayer()
	{
		Start(dismiss: false);
		// During the intro the player is expected to be invisible, so a goblin 20 away does no
		// harm.
		var goblin = Near(Scene.goblin, 20, 0).GetComponent<Enemy>();
		Frames(300);
		Assert.Equal(100, P.HP);

		Start();
		P.transform.position = new Vector3(0, -300, 0);
		goblin = Near(Scene.goblin, 0, 70).GetComponent<Enemy>();
		Frames(300);
		Assert.Equal(100, P.HP);
		Assert.True(Vector3.Distance(goblin.transform.position, P.transform.position) > 50);
	}

	[Fact]
	public void BossSpawnsMinionsOnlyWithThreePlayers()
	{
		foreach (int players in new[] { 2, 3 })
		{
			Start(players: players);
			for (int i = 0; i < 200; i++)
				Scene.boss.GetComponent<Enemy>().spawnMinion();
			Assert.Equal(players == 3, Engine.log.Any(l => l.StartsWith("network: spawned Goblin(Clone)")));
		}
	}

	[Fact]
	public void DeadEnemyRewardsItsTargetMayDropAndGoes()
	{
		Start(1);
		int drops = 0;
		for (int i = 0; i < 20; i++)
		{
			var goblin = Near(Scene.goblin, 10, 0).GetComponent<Enemy>();
			(goblin.HP, P.MP, P.attackTimer) = (1, 50, 0);
			Frames(1);
			Click(0, goblin.transform.position);
			Assert.True(goblin == null);
			drops += goblin.drop == null ? 0 : 1;
		}
		// 20 kills at 5 gold each make 100, and scrap is bounded at 6 a kill.
		Assert.Equal(100, P.gold);
		Assert.InRange(P.scrap, 1, 6 * 20);
		Assert.InRange(drops, 1, 19);
		Assert.Equal(20, Engine.log.Count(l => l.StartsWith("sound: Death")));

		int scrap = P.scrap;
		var boss = Scene.boss.GetComponent<Enemy>();
		(boss.PlS, boss.HP) = (Scene.player, 0);
		Frames(1);
		// Killing the boss is expected to add 25 gold and 5 scrap.
		Assert.Equal((125, scrap + 5), (P.gold, P.scrap));

		// Killed before it has chosen a target, it waits for one, then rewards it and goes.
		Start();
		var early = Near(Scene.goblin, 10, 0).GetComponent<Enemy>();
		early.HP = 1;
		Frames(1);
		Click(0, early.transform.position);
		Frames(100);
		Assert.True(early == null);
		Assert.Equal(5, P.gold);
		// Report prefixes script errors with "error in", so none may have been raised.
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("error in"));
	}

	[Fact]
	public void DoorIsOpenOnlyWhileNoGoblinLives()
	{
		Start();
		Assert.True(Scene.door.renderer.enabled && Scene.door.collider.enabled);
		foreach (var goblin in GameObject.FindGameObjectsWithTag("Goblin"))
			Object.Destroy(goblin);
		// Destroy takes effect at the end of the next frame, so the door can react only on the
		// frame after.
		Frames(2);
		Assert.False(Scene.door.renderer.enabled || Scene.door.collider.enabled);
		Scene.Place(Scene.goblin, 0, 300);
		Frames(1);
		Assert.True(Scene.door.renderer.enabled && Scene.door.collider.enabled);
	}

	[Fact]
	public void GroundIsShownOnceItStarts()
	{
		Start();
		// Scene built the ground with its renderer off.
		Assert.True(Scene.ground.renderer.enabled);
	}
}
