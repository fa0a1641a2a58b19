// Does the Unity editor's part: builds the scenes as the inspector would and feeds the keys.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static fields hold the objects of the scene built last, so Play and the tests can reach them;
/// each scene builder replaces screen with its own report.
/// </summary>
public static class Program {
	public static TitleScreen title;
	public static UIManager level;
	public static PlayerController player;
	public static TextGenerator text;
	static Func<string> screen;

	/// <summary>
	/// Plays each line of standard input until input ends, printing what the screen shows after
	/// each line.
	/// </summary>
	public static void Main () {
		Setup();
		for (string line; (line = Console.ReadLine()) != null;) {
			Console.WriteLine(Play(line));
		}
	}

	/// <summary>
	/// Engine.Load runs the builder at once, so title and screen are ready when Setup returns; Act1
	/// is built only when a load of that name happens.
	/// </summary>
	public static void Setup () {
		Engine.Register("Title", BuildTitle);
		Engine.Register("Act1", BuildLevel);
		Engine.Load("Title");
	}

	// Presses the line's key, lets 3 seconds pass and tells what the screen shows.
	public static string Play (string line) {
		if (line == "jump") {
			Engine.Frame("Jump");
		} else if (line == "left" || line == "right") {
			// The push lasts one frame and the axis goes back to 0 in the next, so one line is one
			// press and release.
			Engine.Frame(null, "Horizontal", line == "left" ? -1 : 1);
			Engine.Frame(null, "Horizontal", 0);
		} else if (line == "sign") {
			// Touches the signpost with the player directly, without any trigger.
			level.sign.Contact(player);
		} else if (line == "land") {
			player.grounded = true;
		} else if (line.StartsWith("text ")) {
			text.text = line.Substring(5);
		}
		// 150 fixed steps of 0.02 seconds make the 3 seconds.
		for (int i = 0; i < 150; i++) {
			Engine.Frame();
		}
		return screen();
	}

	/// <summary>
	/// The active state is set before the component is added, and scripts on inactive objects get
	/// no frames until the object is shown.
	/// </summary>
	static T Add<T> (string name, bool active = true) where T : Component, new() {
		var obj = new GameObject(name);
		obj.SetActive(active);
		return obj.AddComponent<T>();
	}

	static string Shown (GameObject obj) => obj.activeSelf ? "shown" : "hidden";

	static void BuildTitle () {
		var audio = Add<AudioManager>("audio");
		audio.musicSource = Add<AudioSource>("music");
		audio.soundSource = Add<AudioSource>("sound");
		var game = Add<GameManager>("game");
		game.playerPrefabs = Enumerable.Range(1, 3).Select(i => new GameObject("player " + i)).ToList();
		title = Add<TitleScreen>("title screen");
		title.fade = Add<Image>("fade");
		title.titleCardAnim = Add<Animator>("title card");
		title.titlecard = title.titleCardAnim.gameObject;
		title.charSelect = new GameObject("character select");
		title.arrows = new GameObject("arrows");
		// One icon per player prefab, all hidden at first; screen reports the first shown icon, or
		// -1 from FindIndex when none is shown.
		title.charSelectIcons = game.playerPrefabs.Select(p => Add<Image>("icon", false).gameObject).ToList();
		title.confirmSound = new AudioClip { name = "confirm" };
		title.charSelectTheme = new AudioClip { name = "select theme" };
		// Must match the scene name registered in Setup.
		title.firstLevel = "Act1";
		screen = () => $"fade {title.fade.color.a:0.##}, title card {Shown(title.titlecard)}, character select {Shown(title.charSelect)}, "
			+ $"arrows {Shown(title.arrows)}, icon {title.charSelectIcons.FindIndex(i => i.activeSelf)}, character {game.character}";
	}

	static void BuildLevel () {
		level = Add<UIManager>("ui");
		level.hud = Add<GameHUD>("hud");
		var card = level.titlecard = Add<ActTitlecard>("act title card", false);
		level.clear = Add<ClearScreen>("clear screen", false);
		level.sign = Add<Signpost>("signpost");
		player = Add<PlayerController>("player");
		var letter = Add<TextLetter>("letter");
		letter.image = letter.gameObject.AddComponent<Image>();
		text = Add<TextGenerator>("act text");
		text.transform.parent = card.transform;
		text.textSpriteIndices = "ACT0123456789".ToList();
		// Each sprite is named after the character it stands for, which is what screen prints for
		// a letter.
		text.textSprites = text.textSpriteIndices.Select(c => new Sprite { name = c.ToString() }).ToList();
		text.spawnLettersAutomatically = true;
		text.letterPrefab = letter;
		text.letters = new List<TextLetter>();
		text.text = "ACT 1";
		// A letter whose image is disabled prints as _.
		screen = () => $"title card {Shown(card.gameObject)}, clear screen {Shown(level.clear.gameObject)}, time {level.hud.time:0.00}, text "
			+ string.Join(" ", text.letters.Select(l => l.image.enabled ? l.image.sprite.name : "_"));
	}
}
