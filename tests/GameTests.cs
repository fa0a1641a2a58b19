/*
 * Drives the game through Program's scenes frame by frame and checks what screen reports and what
 * the stubs print. The constructor sends console output to a buffer and loads the title, and xUnit
 * makes a new instance for each test, so each test starts on a fresh title with its own output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

public class GameTests {
	StringWriter output = new();

	public GameTests () {
		Console.SetOut(output);
		Setup();
	}

	/// <summary>
	/// Sets the axis on every frame, so a non-zero value is a held push rather than one press.
	/// </summary>
	static void Frames (int count, float horizontal = 0) {
		for (int i = 0; i < count; i++) {
			Engine.Frame(null, "Horizontal", horizontal);
		}
	}

	[Fact]
	public void TitleFadesInThenJumpOpensCharacterSelect () {
		// Alpha is checked every 20 frames and falls by a third each time.
		foreach (var alpha in new[] { 1f, 2 / 3f, 1 / 3f, 0f }) {
			Frames(20);
			Assert.Equal(alpha, title.fade.color.a);
		}
		Frames(2);
		Assert.Equal("fade 0, title card hidden, character select shown, arrows shown, icon 0, character 0", Play("jump"));
		Assert.EndsWith("music: stop\nsound: confirm\ntitle card: Start\nmusic: select theme (loop)\n", output.ToString());
	}

	[Fact]
	public void CharacterSelectStepsOncePerPushAndWraps () {
		Play("");
		Play("jump");
		Assert.EndsWith("icon 2, character 2", Play("left"));
		Assert.EndsWith("icon 0, character 0", Play("right"));
		// Twenty frames of held right followed by one released frame are expected to move the
		// selection by one step only.
		Frames(20, 1);
		Frames(1);
		Assert.EndsWith("icon 1, character 1", Play(""));
		Assert.Equal(4, output.ToString().Split("sound: confirm").Length - 1);
	}

	[Fact]
	public void JumpStartsTheLevelTwoSecondsLater () {
		Play("");
		Play("jump");
		Engine.Frame("Jump");
		// The second jump and 99 more frames still leave the title scene; the next frame loads
		// Act1.
		Frames(99);
		Assert.False(title.arrows.activeSelf);
		Assert.DoesNotContain("scene: Act1", output.ToString());
		Frames(1);
		Assert.EndsWith("music: stop\nsound: confirm\nscene: Act1\n", output.ToString());
	}

	[Fact]
	public void WithoutGameManagerSelectIgnoresHorizontalAndJumpStillStarts () {
		GameManager.instance = null;
		Play("");
		Play("jump");
		Assert.EndsWith("icon -1, character 0", Play("right"));
		Play("jump");
		Assert.Contains("scene: Act1", output.ToString());
	}

	[Fact]
	public void LevelShowsTitleCardThenClearsIt () {
		Engine.Load("Act1");
		Engine.Frame();
		Assert.True(level.titlecard.gameObject.activeSelf);
		Assert.StartsWith("title card hidden, clear screen hidden", Play(""));
	}

	[Fact]
	public void ClearScreenStartsOnceWhenPlayerLandsAfterSign () {
		Engine.Load("Act1");
		Assert.Contains("clear screen hidden", Play("sign"));
		// The clock reads 3.00, which is the 150 frames before the landing, so it no longer ticks
		// after the landing; the third Play checks that the clear screen is not started again.
		Assert.Contains("clear screen shown, time 3.00", Play("land"));
		level.clear.gameObject.SetActive(false);
		Assert.Contains("clear screen hidden, time 3.00", Play(""));
	}

	[Fact]
	public void LevelWithoutTitleCardStillStartsAndClears () {
		Engine.Load("Act1");
		level.titlecard = null;
		Play("sign");
		Assert.StartsWith("title card hidden, clear screen shown", Play("land"));
	}

	[Fact]
	public void TextShowsInSpriteLetters () {
		Engine.Load("Act1");
		Assert.EndsWith("text A C T _ 1", Play(""));
		Assert.Equal(new[] { 0f, 14, 28, 42, 46 }, text.letters.Select(l => l.GetComponent<RectTransform>().anchoredPosition.x));
		// B has no sprite in the indices, and the five letters made for ACT 1 stay, with the extra
		// ones blank.
		Assert.EndsWith("text C 0 _ _ _", Play("text C0B"));
	}

	[Fact]
	public void GeneratorWithChildrenAsLettersUsesThem () {
		Engine.Load("Act1");
		var word = new GameObject("word").AddComponent<TextGenerator>();
		word.useChildrenAsLetters = true;
		word.letters = new();
		word.text = "1A";
		for (int i = 0; i < 3; i++) {
			// Instantiate points each copy's image at the copy's own Image, which is the image the
			// letters are read through.
			GameObject.Instantiate(text.letterPrefab.gameObject, word.transform);
		}
		Engine.Frame();
		Assert.Equal(new[] { "1", "A", null }, word.letters.Select(l => l.image.sprite?.name));
	}
}
