/*
 * Builds the game's scene in code. Build resets the engine, makes prefabs that Engine.Asset keeps
 * out of the live scene, and wires them into players, a chest, enemies, a door, ground and a
 * finish. Place copies a prefab's components as they stand. A field set on a prefab before Place
 * reaches the copy, while one set after reaches only that copy. The static fields hand the results
 * to the tests.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene that the engine would load, built in code from prefabs: the game's own scripts with
/// the values an inspector would give them. Art is blank: a renderer is only a switch.
/// </summary>
public static class Scene
{
	/// <summary>The first player, the one that is mine.</summary>
	public static GameObject player;
	public static GameObject goblin, boss, chest, door, ground, finish;

	/// <summary>
	/// Build reads these by index, so the chest's fields and every drop depend on this order.
	/// </summary>
	static readonly string[] itemNames = { "Potion", "Potion2", "Shortsword", "Broadsword", "Sharpsword", "MStaff", "Battleaxe", "GStaff", "Machete", "Mjolner", "BSword", "SpeedBoots", "SpeedBoots2" };

	public static void Build(int clas = 0, int players = 1)
	{
		// PlayerPrefs survives Reset, so clas is written afresh on every build.
		Engine.Reset();
		PlayerPrefs.SetInt("clas", clas);

		var targetter = Engine.Asset(new GameObject("targetter"));
		targetter.AddComponent<TextMesh>().fontSize = 30;
		targetter.AddComponent<DMG>();
		var healcircle = Engine.Asset(new GameObject("healcircle"));
		healcircle.AddComponent<Healing>().targetter = targetter;
		// Each item is made at the origin with a 4-unit collider, then taken out of the scene, so
		// only its copies ever appear.
		var items = itemNames.Select(name => Engine.Asset(Thing(name, "Untagged", 0, 0, 4))).ToArray();

		// Only the first player's view is mine, and with 3 players they stand at x 0, 10 and 20.
		player = Player(0, 0, true, targetter, healcircle);
		for (int i = 1; i < players; i++)
			Player(i * 10, 0, false, targetter, healcircle);

		var c = (chest = Thing("Chest", "Untagged", 0, 25, 8)).AddComponent<Chest_Script>();
		(c.hpotion, c.mpotion, c.shortsword, c.broadsword, c.sharpsword, c.mstaff, c.battleaxe) = (items[0], items[1], items[2], items[3], items[4], items[5], items[6]);
		(c.gstaff, c.machete, c.mjolner, c.bsword, c.speedboots, c.speedboots2) = (items[7], items[8], items[9], items[10], items[11], items[12]);

		goblin = Engine.Asset(Enemy("Goblin", 10, 3, 10, 60, 8, targetter, items[0]));
		// The goblins stand in five columns of three. i / 3 steps x by 100 from 120, and i % 3
		// picks y -10, 0 or 10, so i = 14 lands at (520, 10). Drops cycle through the 13 items, so
		// i = 13 and 14 get items[0] and items[1].
		for (int i = 0; i < 15; i++)
			Place(goblin, 120 + 100 * (i / 3), 10 * (i % 3) - 10).GetComponent<Enemy>().prefab = items[i % items.Length];
		Place(Engine.Asset(Enemy("Darkknight", 40, 6, 12, 80, 8, targetter, items[10])), -100, -300);
		var b = Engine.Asset(Enemy("Boss", 150, 10, 8, 100, 16, targetter, items[9]));
		b.tag = "Boss_1";
		var e = b.GetComponent<Enemy>();
		(e.boss, e.size, e.minion) = (true, 2, goblin);
		boss = Place(b, -208, -606);

		(door = Thing("Door", "Untagged", 0, -60, 40)).collider.size = new Vector3(40, 6, 1);
		door.AddComponent<Door>();
		(ground = Thing("Ground", "Untagged", 0, 0, 0)).renderer.enabled = false;
		ground.AddComponent<Ground>();
		finish = Thing("Finish", "Finish", -208, -700, 10);
	}

	static GameObject Player(float x, float y, bool mine, GameObject targetter, GameObject healcircle)
	{
		var go = Thing("Player", "Player", x, y, 6);
		go.AddComponent<Walk_Basic>();
		go.AddComponent<NetworkView>().isMine = mine;
		var p = go.AddComponent<Player>();
		(p.hGUI, p.sGUI, p.begTex, p.qText, p.goldText) = (Text("hGUI"), Text("sGUI"), Text("begTex"), Text("qText"), Text("goldText"));
		p.swordGUI = new GameObject("swordGUI").AddComponent<GUITexture>();
		p.goldGUI = new GameObject("goldGUI").AddComponent<GUITexture>();
		(p.bGUI, p.bulb, p.cam) = (new GameObject("bGUI"), new GameObject("bulb"), new GameObject("cam"));
		p.cam.tag = mine ? "MainCamera" : "Untagged";
		// At depth -10 the camera sits behind the z = 0 world, and a ray it casts along +z only
		// reaches objects with z at or above its own.
		p.cam.transform.position = new Vector3(x, y, -10);
		// A half-height of 75 units over 600 pixels gives 0.25 units a pixel.
		p.cam.AddComponent<Camera>().orthographicSize = 75;
		p.cam.AddComponent<AudioSource>();
		var follow = p.cam.AddComponent<CamFollowplayer>();
		(follow.Player, follow.music1) = (go.transform, Clip("music1"));
		(p.targetter, p.healcircle, p.customSkin) = (targetter, healcircle, new GUISkin());
		(p.swordClash, p.magicSpell, p.Pickup) = (Clip("swordClash"), Clip("magicSpell"), Clip("Pickup"));
		return go;
	}

	static GameObject Enemy(string tag, int hp, int dmg, int speed, int cd, float size, GameObject targetter, GameObject drop)
	{
		var go = Thing(tag, tag, 0, 0, size);
		var e = go.AddComponent<Enemy>();
		(e.HP, e.maxHP, e.DMG, e.speed, e.CD, e.targetter, e.prefab) = (hp, hp, dmg, speed, cd, targetter, drop);
		(e.Jab, e.Death) = (Clip("Jab"), Clip("Death"));
		return go;
	}

	/// <summary>A scene copy of a prefab, under the prefab's own name.</summary>
	public static GameObject Place(GameObject prefab, float x, float y)
	{
		// Instantiate appends (Clone), and putting the prefab's name back keeps placed copies
		// apart from ones spawned elsewhere.
		var go = (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
		go.name = prefab.name;
		return go;
	}

	/// <summary>An object in the world with a renderer and, unless size is 0, a square collider.</summary>
	static GameObject Thing(string name, string tag, float x, float y, float size)
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Renderer>();
		if (size > 0)
			go.AddComponent<Collider>().size = new Vector3(size, size, 1);
		return go;
	}

	static GUIText Text(string name) => new GameObject(name).AddComponent<GUIText>();

	static AudioClip Clip(string name) => new AudioClip { name = name };
}
