/*
 * Runs one networked player avatar: it reads input each frame, draws the HUD and the crafting and
 * death menus, and resolves mouse clicks into attacks, item inspection, item pickup or healing.
 * Start decides ownership; only the owning instance keeps this script enabled, so Update and OnGUI
 * run just for the local player. The integer sword id is the single source of weapon state:
 * pickups, crafting and death only set it, and Update turns it into DMG, CD, minRange, sound and
 * the weapon label every frame. Typed story text is shared between Start, OnCollisionEnter and
 * TypeText through word, writing and begTex, and Space either dismisses it or, once finish is set,
 * disconnects.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class Player : MonoBehaviour
{
	/// <summary>
	/// Current health; nothing in this class caps it at maxHP, so potions and crafting can raise it
	/// past that value.
	/// </summary>
	public int	HP;
	public int maxHP;
	public int	MP;
	public int sword;
	/// <summary>
	/// Base damage of the equipped weapon, rewritten every frame from sword in Update; target_1
	/// rolls the actual hit from it.
	/// </summary>
	public int DMG;
	public int gold;
	
	/// <summary>
	/// Crafting currency, spent only in OnGUI and shown in goldText by Update.
	/// </summary>
	public int scrap;
	
	public GUIText	hGUI;
	public GUIText sGUI;
	
	public GameObject	bGUI;
	public GameObject	bulb;
	public GameObject cam;
	
	public GUIText	begTex;
	
	/// <summary>
	/// Frames left before the next attack or heal; target_1 acts only at zero and then reloads it
	/// from CD or 75.
	/// </summary>
	public int attackTimer;
	/// <summary>
	/// Cooldown loaded into attackTimer after a hit; Update overwrites it from the sword table, so
	/// the constructor value lasts only until the first frame.
	/// </summary>
	public int CD;
	
	public GameObject	target;
	public GameObject	targetted;
	/// <summary>
	/// Prefab cloned for floating text (damage numbers, item names, potion gains); targetted holds
	/// the latest clone.
	/// </summary>
	public GameObject targetter;
	
	/// <summary>
	/// Set by target_1's callers: false for left click (inspect an item), true for right click
	/// (pick it up).
	/// </summary>
	public bool inspect;
	
	/// <summary>
	/// Defaults for a fresh component; Unity serialization applies inspector values afterwards, and
	/// Start may override HP and sword by class.
	/// </summary>
	public Player()
	{
		HP = 100;
		maxHP = 100;
		MP = 50;
		sword = 1;
		CD = 100;
	}
	
	/// <summary>
	/// Text TypeText types out; it is cast to string there, so it must hold a string when the
	/// coroutine starts.
	/// </summary>
	public object word;
	
	/// <summary>
	/// Seconds between typed characters; a 100-character message takes about 10 seconds.
	/// </summary>
	float letterPause = 0.1f;
	
	/// <summary>
	/// While true, TypeText keeps appending characters; Space clears it, and OnCollisionEnter
	/// raises it again for the ending text.
	/// </summary>
	bool writing = true;
	
	public void Start()
	{
		// Remote copies lose every HUD element and the camera and disable this script, so input,
		// GUI and combat run only on the owner's copy.
		if (!networkView.isMine)
		{
			hGUI.enabled = false;
			sGUI.enabled = false;
			Destroy(bGUI);
			Destroy(bulb);
			this.enabled = false;
			begTex.enabled = false;
			Destroy(cam);
			Destroy(swordGUI);
			goldText.enabled = false;
			qText.enabled = false;
			Destroy(goldGUI);
		}
		else
		{
			//CLASS
			clas = PlayerPrefs.GetInt("clas");
			// Class is picked from the stored "clas" preference: 1 gets 200 HP, 2 gets 120 HP and
			// starts with the Broadsword id, 3 keeps 100 HP; any other value keeps the constructor
			// defaults.
			if (clas == 1)
			{
				HP = 200;
			}
			
			if (clas == 2)
			{
				HP = 120;
				sword = 2;
			}
			
			if (clas == 3)
			{
				HP = 100;
			}
			
			// The player stays frozen until Space dismisses the intro text in Update.
			GetComponent<Walk_Basic>().freeze = true;
			begTex.text = "";
			invisible = true;
			word = "The world is full of darkness...\nOur Village, Kingdom, World is on danger.\nThe Dark wizard will take our world...\nWe need to fight back!\n(Press Space to Continue)";
			StartCoroutine(TypeText());
		}
	}
	
	public GUISkin customSkin;
	
	/// <summary>
	/// Immediate-mode GUI redrawn every GUI event; buttons whose result is ignored serve only as
	/// text labels.
	/// </summary>
	public void OnGUI()
	{
		GUI.skin  = customSkin;
		
		// Dead is raised in Update when HP reaches zero; only the Main Menu button acts, by
		// disconnecting.
		if (Dead)
		{
			if (GUI.Button(new Rect(200,300,400,20), "YOU DIED..."));
			if (GUI.Button(new Rect(200,330,400,20), "Score: " + gold));
				if (GUI.Button(new Rect(200,360,400,20), "Main Menu")) Network.Disconnect();
		}
		
		// Shows two offers rolled when C opens the menu; craftable_1 fills the upper pair of rows
		// and craftable_2 the lower pair.
		if (crafting)
		{
			if (GUI.Button(new Rect(200, 210, 400, 20), "Craft"));
		
			// Offer thresholds on a roll of 1 to 99: 1 gives Mjolner, 2 Whisper Boots, 3–4 Boots
			// of Speed, 5–9 Broadsword, 10–14 Sharp Broadsword, 15–99 Health Potion; a roll of 12
			// offers the Sharp Broadsword.
			if (craftable_1 < 2)
			{
				if (GUI.Button(new Rect(200, 260, 400, 20), "Costs: 60 Scrap"));
				if (GUI.Button(new Rect(200, 240, 400, 20), "Craft Mjolner (+10)"))
				{
					// A click with too little scrap does nothing; with enough, the weapon id
					// changes and Update applies its stats next frame.
					if (scrap >= 40)
					{
						sword = 8;
						scrap = scrap - 40;
					}
				}
			}
			else if (craftable_1 < 3)
			{
				if (GUI.Button(new Rect(200, 260, 400, 20), "Costs: 30 Scrap"));
				if (GUI.Button(new Rect(200, 240, 400, 20), "Craft Whisper Boots (125%)"))  
				{
					if (scrap >= 30)
					{
						// Walk speed is written straight to the movement component; the boots
						// labels read 125% and 110%.
						gameObject.GetComponent<Walk_Basic>().speed = 25;
						scrap = scrap - 30;
					}
				}
			}
			else if (craftable_1 < 5)
			{
				if (GUI.Button(new Rect(200, 260, 400, 20), "Costs: 30 Scrap"));
				if (GUI.Button(new Rect(200, 240, 400, 20), "Craft Boots of Speed (110%)"))  
				{
					if (scrap >= 30)
					{
						gameObject.GetComponent<Walk_Basic>().speed = 22;
						scrap = scrap - 30;
					}
				}
			}
			else if (craftable_1 < 10)
			{
				if (GUI.Button(new Rect(200, 260, 400, 20), "Costs: 25 Scrap"));
				if (GUI.Button(new Rect(200, 240, 400, 20), "Craft Broadsword (+3)"))
				{
					if (scrap >= 25)
					{
						sword = 2;
						scrap = scrap - 25;
					}
				}
			}
			else if (craftable_1 < 15)
			{
				if (GUI.Button(new Rect(200, 260, 400, 20), "Costs: 30 Scrap"));
				if (GUI.Button(new Rect(200, 240, 400, 20), "Craft Sharp Broadsword (+5)"))
				{
					if (scrap >= 30)
					{
						sword = 3;
						scrap = scrap - 30;
					}
				}
			}
			else
			{
				if (GUI.Button(new Rect(200, 260, 400, 20), "Costs: 20 Scrap"));
				if (GUI.Button(new Rect(200, 240, 400, 20), "Craft Health Potion (+20)"))
				{
					if (scrap >= 20)
					{
						// Adds 20 HP with no upper bound.
						HP = HP + 20;
						scrap = scrap - 20;
					}
				}
			}
			
			// Same offer table as craftable_1, drawn 60 pixels lower.
			if (craftable_2 < 2)
			{
				if (GUI.Button(new Rect(200, 320, 400, 20), "Costs: 60 Scrap"));
				if (GUI.Button(new Rect(200, 300, 400, 20), "Craft Mjolner (+10)"))
				{
					if (scrap >= 40)
					{
						sword = 8;
						scrap = scrap - 40;
					}
				}
			}
			else if (craftable_2 < 3)
			{
				if (GUI.Button(new Rect(200, 320, 400, 20), "Costs: 30 Scrap"));
				if (GUI.Button(new Rect(200, 300, 400, 20), "Craft Whisper Boots (125%)")) 
				{
					if (scrap >= 30)
					{
						gameObject.GetComponent<Walk_Basic>().speed = 25;
						scrap = scrap - 30;
					}
				}
			}
			else if (craftable_2 < 5)
			{
				if (GUI.Button(new Rect(200, 320, 400, 20), "Costs: 30 Scrap"));
				if (GUI.Button(new Rect(200, 300, 400, 20), "Craft Boots of Speed (110%)"))  
				{
					if (scrap >= 30)
					{
						gameObject.GetComponent<Walk_Basic>().speed = 22;
						scrap = scrap - 30;
					}
				}
			}
			else if (craftable_2 < 10)
			{
				if (GUI.Button(new Rect(200, 320, 400, 20), "Costs: 25 Scrap"));
				if (GUI.Button(new Rect(200, 300, 400, 20), "Craft Broadsword (+3)"))
				{
					if (scrap >= 25)
					{
						sword = 2;
						scrap = scrap - 25;
					}
				}
			}
			else if (craftable_2 < 15)
			{
				if (GUI.Button(new Rect(200, 320, 400, 20), "Costs: 30 Scrap"));
				if (GUI.Button(new Rect(200, 300, 400, 20), "Craft Sharp Broadsword (+5)"))
				{
					if (scrap >= 30)
					{
						sword = 3;
						scrap = scrap - 30;
					}
				}
			}
			else
			{
				if (GUI.Button(new Rect(200, 320, 400, 20), "Costs: 20 Scrap"));
				if (GUI.Button(new Rect(200, 300, 400, 20), "Craft Health Potion (+20)"))
				{
					if (scrap >= 20)
					{
						HP = HP + 20;
						scrap = scrap - 20;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Appends one character of word to begTex per letterPause seconds; once writing turns false
	/// the remaining characters are skipped without waiting, so the loop ends in that same frame.
	/// </summary>
	public IEnumerator TypeText ()
	{
		foreach (object letter in ((string)word).ToCharArray()) {
			// Checked per character so Space can cut the text off mid-message.
			if (writing)
			{
				begTex.text = begTex.text + letter;
				yield return new WaitForSeconds(letterPause);
			}
		}
	}
	
	/// <summary>
	/// Largest distance at which a clicked enemy can be hit; melee ids use 15 or 17 and the staff
	/// ids use 99.
	/// </summary>
	public int minRange;
	
	public GUIText qText;
	
	/// <summary>
	/// Raised during the intro text, the ending text and death, and lowered when Space dismisses
	/// the text.
	/// </summary>
	public bool invisible;
	
	public AudioClip swordClash;
	public AudioClip magicSpell;
	/// <summary>
	/// Selects the hit sound in target_1: 0 plays swordClash, 1 plays magicSpell.
	/// </summary>
	public int sound;
	
	public GameObject healcircle;
	
	public GUITexture swordGUI;
	
	public GUIText goldText;
	public GUITexture goldGUI;
	
	public GameObject Chest;
	public int sx;
	public int sy;
	
	public AudioClip Pickup;
	
	/// <summary>
	/// Raised once HP reaches zero; OnGUI then shows the death menu.
	/// </summary>
	[HideInInspector]
	public bool Dead = false;
	
	/// <summary>
	/// Set by reaching the Finish object; afterwards Space disconnects instead of dismissing text.
	/// </summary>
	[HideInInspector]
	public bool finish;
	
	[HideInInspector]
	public bool crafting = false;
	
	/// <summary>
	/// Crafting rolls start at 1, which lands in the Mjolner bracket until C rerolls them.
	/// </summary>
	[HideInInspector]
	public int craftable_1 = 1;
	
	[HideInInspector]
	public int craftable_2 = 1;
	
	public int clas;
	
	[RPC]
	public void Update()
	{
		// C toggles the crafting menu and rerolls both offers each time it opens; Random.Range
		// with ints excludes the maximum, so rolls run 1 to 99.
		if (Input.GetKeyDown(KeyCode.C))
		{
			if (crafting == false)
			{
				craftable_1 = Random.Range(1, 100);
				craftable_2 = Random.Range(1, 100);
				crafting = true;
			}
			else
				crafting = false;
		}
		
		// Before the finish, Space unfreezes movement and clears the typed text; after it, Space
		// leaves the session.
		if (Input.GetKeyDown(KeyCode.Space))
		{
			if (finish == false)
			{
				GetComponent<Walk_Basic>().freeze = false;
				invisible = false;
				writing = false;
				word = "";
				begTex.text = "";
			}
			else
				Network.Disconnect();
		}
		
		// Weapon table keyed by sword id (1–9); an id outside it keeps the previous stats and
		// label.
		if (sword == 1)
		{
			minRange = 15;
			sound = 0;
			DMG = 2;
			CD = 40;
			sGUI.text = "Shortsword (+" + DMG + ")";
		}
		if (sword == 2)
		{
			minRange = 15;
			sound = 0;
			DMG = 3;
			CD = 55;
			sGUI.text = "Broadsword (+" + DMG + ")";
		}
		if (sword == 3)
		{
			minRange = 15;
			sound = 0;
			DMG = 5;
			CD = 55;
			sGUI.text = "Sharp Broadsword (+" + DMG + ")";
		}
		if (sword == 4)
		{
			minRange = 99;
			sound = 1;
			DMG = 4;
			CD = 55;
			sGUI.text = "Magic Staff (+" + DMG + ")";
		}
		if (sword == 5)
		{
			minRange = 17;
			sound = 0;
			DMG = 6;
			CD = 55;
			sGUI.text = "Battleaxe (+" + DMG + ")";
		}
		if (sword == 6)
		{
			minRange = 15;
			sound = 0;
			DMG = 5;
			CD = 55;
			sGUI.text = "Machete (+" + DMG + ")"; 
		}
		if (sword == 7)
		{
			minRange = 99;
			sound = 1;
			DMG = 7;
			CD = 55;
			sGUI.text = "Gandolf's Staff (+" + DMG + ")";
		}
		if (sword == 8)
		{
			minRange = 15;
			sound = 0;
			DMG = 10;
			CD = 55;
			sGUI.text = "Mjolner (+" + DMG + ")";
		}
		if (sword == 9)
		{
			minRange = 15;
			sound = 0;
			DMG = 8;
			CD = 55;
			sGUI.text = "Bastard Sword (+" + DMG + ")";
		}
		
		// HUD shows health and mana as "HP/MP".
		hGUI.text = "" + HP + "/" + MP;
		qText.text = "Score: " + gold;
		
		goldText.text = "" + scrap;
			
		// Left click inspects or attacks, right click picks up or attacks; both go through
		// target_1.
		if (Input.GetMouseButtonDown(0))
		{
			inspect = false;
			target_1();
		}
		
		if (Input.GetMouseButtonDown(1))
		{
			inspect = true;
			target_1();
		}
		
		// Subtracting a sub-second frame time and truncating to int removes one per frame, e.g. 40
		// minus 0.016 truncates to 39.
		if (attackTimer >= 0)
			attackTimer = (int)(attackTimer - Time.deltaTime);
		
		if (attackTimer <= 0)
			attackTimer = 0;
		
		// On death the sword id falls back to 1 and the body's renderer and collider are disabled.
		if (HP <= 0)
		{
			GetComponent<Walk_Basic>().freeze = true;
			invisible = true;
			Dead = true;
			HP = 0;
			sword = 1;
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled = false;
		}
	}
	
	[RPC]
	public void target_1 ()
	{
		 // Casts from this player's camera through the mouse position; a click that hits nothing
		 // does nothing.
		 Ray ray = cam.camera.ScreenPointToRay (Input.mousePosition);
		 RaycastHit hit;
		 if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		 {
			// This local hides the target field, so the later null assignments clear only the
			// local.
			GameObject target = hit.transform.gameObject;
			
			// Enemies are recognised by tag; items further down are recognised by their spawned
			// clone name.
			if (target.gameObject.tag == "Goblin" || target.gameObject.tag == "Darkknight" || target.gameObject.tag == "Boss_1")
			{
				float distance = Vector3.Distance(transform.position, target.transform.position);
				// Out of range, the click is ignored and the cooldown is left unchanged.
				if (distance > minRange)
				{
					;
				}
				else
				{
					if (attackTimer <= 0)
					{
						int dmg = 0;
						// Int Random.Range excludes its maximum: with DMG 5 the base roll is 3–7
						// and class 2 adds DMG/2, giving 5–9; with DMG 2 the roll is 1–4, or 3–6
						// for class 2.
						if (clas == 2)
						{
							if (DMG >= 5)
								dmg = Random.Range(DMG - 2, DMG + 3) + (DMG/2);
							else
								dmg = Random.Range(1, DMG + 3) + 2;
						}
						else
						{
							if (DMG >= 5)
								dmg = Random.Range(DMG - 2, DMG + 3);
							else
								dmg = Random.Range(1, DMG + 3);
						}
						
						// Class 1 spends 2 MP to set the enemy's PlS to this player; the hit
						// proceeds whether or not MP suffices.
						if (clas == 1 && MP >= 2)
						{
							target.GetComponent<Enemy>().PlS = gameObject;
							MP -= 2;
						}
						
						if (sound == 0)
							AudioSource.PlayClipAtPoint(swordClash, transform.position);
						if (sound == 1)
							AudioSource.PlayClipAtPoint(magicSpell, transform.position);
						
						target.GetComponent<Enemy>().attacked(dmg);
						
						// Cooldown restarts only after a hit is dealt.
						attackTimer = CD;

						// Damage text is placed at a random x between the target's x+6 and x−6, 8
						// units above it, at z −3.
						targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
						targetted.GetComponent<TextMesh>().text = ""+dmg;
						// Rolls above DMG+1 show in the larger font, e.g. 7 against DMG 5.
						if (dmg > DMG+1)
							targetted.GetComponent<TextMesh>().fontSize = 45;
					}
				}
				target = null;
			}
			else if (target.gameObject.name == "Shortsword(Clone)")
			{
				// Left click only names the item in a floating label; the item stays in the world.
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Shortsword (+2)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					// Right-click pickup applies the item, then removes it with Network.Destroy
					// and a local Destroy.
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 1;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "Potion(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Health Potion";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					// Potion heals 25–49 (int range, max excluded), shown above the player, not
					// the bottle.
					int r = Random.Range(25, 50);
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(transform.position.x + 6, transform.position.x - 6)), transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "+" + r;
					targetted.GetComponent<TextMesh>().fontSize = 45;
					HP = HP + r;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "Broadsword(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Broadsword (+3)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 2;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "Sharpsword(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Sharp Broadsword (+5)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 3;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "MStaff(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Magic Staff(+4)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 4;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "Battleaxe(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Battleaxe (+6)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 5;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "Machete(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Machete (+5)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 6;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "GStaff(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Gandolf's Staff (+7)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 7;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "Mjolner(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Mjolner (+10)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 8;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "BSword(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Bastard Sword (+8)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					sword = 9;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "SpeedBoots(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Boots of Speed (110%)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					// Boots set walk speed outright, so the last boots picked or crafted decide
					// the speed.
					gameObject.GetComponent<Walk_Basic>().speed = 22;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "SpeedBoots2(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Whisper Boots (125%)";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					gameObject.GetComponent<Walk_Basic>().speed = 25;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.name == "Potion2(Clone)")
			{
				if (inspect == false)
				{
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(target.transform.position.x + 6, target.transform.position.x - 6)), target.transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "Mana Potion";
					targetted.GetComponent<TextMesh>().fontSize = 45;
					inspect = false;
					target = null;
				}
				else
				{
					AudioSource.PlayClipAtPoint(Pickup, transform.position);
					// Mana potion restores 10–24 MP with no upper bound.
					int r = Random.Range(10, 25);
					targetted = (GameObject)Instantiate(targetter, new Vector3((Random.Range(transform.position.x + 6, transform.position.x - 6)), transform.position.y + 8, -3), Quaternion.identity);
					targetted.GetComponent<TextMesh>().text = "+" + r;
					targetted.GetComponent<TextMesh>().fontSize = 45;
					MP = MP + r;
					inspect = false;
					Network.Destroy(target);
					Destroy(target);
					target = null;
				}
			}
			else if (target.gameObject.tag == "Player")
			{
				// Clicking any Player-tagged object lets class 3 spend 1 MP to spawn a networked
				// heal circle there, with a fixed 75-frame cooldown.
				if (attackTimer <= 0 && clas == 3 && MP >= 1)
				{
					Network.Instantiate(healcircle, target.transform.position, Quaternion.identity, 0);
					attackTimer = 75;
					MP -= 1;
				}
			}
		}
	}
	
	public void OnCollisionEnter ( Collision collision  ) 
	{
		// The Finish object only triggers after the intro is dismissed; it freezes the player,
		// sets finish and types the ending text.
		if (collision.gameObject.tag == "Finish" && writing == false)
		{
			GetComponent<Walk_Basic>().freeze = true;
			writing = true;
			finish = true;
			invisible = true;
			word = "I came out to the Light...\nI've Saved the village, The Kingdom, The world...\nEverything will be fine now.  \n(Press Space to Continue)";
			StartCoroutine(TypeText());
		}
	}
}
