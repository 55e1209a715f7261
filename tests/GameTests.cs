/*
 * Rebuilds the example scene with Example.Start, sometimes with saved preferences, then feeds
 * commands through Example.Run and checks objects, labels, materials and PlayerPrefs. Helpers look
 * objects up with Example.Find, so a misspelt name throws and fails the test. Output swaps
 * Console.Out to capture what commands print.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene and types commands into it, as a player of the example would.
/// </summary>
public class GameTests {
	/// <summary>
	/// Each line runs its own frames, so a list of commands also advances time: one frame per
	/// command unless it waits.
	/// </summary>
	static void Play (params string[] lines) {
		foreach (string line in lines) {
			Example.Run(line);
		}
	}

	static T Get<T> (string name) { return Example.Find(name).GetComponent<T>(); }
	static string Label (string name) { return Get<UILabel>(name).text; }
	static string Colour (string name) { return Get<UISprite>(name).color.ToString(); }
	static GameManager Game () { return Get<GameManager>("GameManager"); }
	/// <summary>
	/// A card's colour is its prefab's Material, checked by reference with Assert.Same.
	/// </summary>
	static Material CardSet (int k) { return Game().cardSet[k].GetComponent<SpriteRenderer>().sharedMaterial; }
	static string CardColour (int k) { return CardSet(k).color.ToString(); }
	static Material Material (string name) { return Get<SpriteRenderer>(name).sharedMaterial; }

	static string Output (params string[] lines) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Play(lines);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	[Fact]
	public void SingleLevelUpTurnsTheTappedCardAloneAndPutsEverythingBack () {
		Example.Start();
		TimedMode timer = Get<TimedMode>("GameManager");
		// Cells 00 and 10 hold colour 2 and cell 20 holds colour 3; the closing wait lets the
		// power-up's darkening and pulses run.
		Play("card 2 0 0", "card 2 1 0", "card 3 2 0", "click Powerup_Single", "wait 1");
		Assert.Equal("RGBA(200, 200, 200, 255)", Camera.main.backgroundColor.ToString());
		Assert.False(Example.Find("GamePanel").activeSelf);
		Assert.False(Example.Find("whereToShowNext").activeSelf);
		Assert.True(Example.Find("PowerupPanel").activeSelf);
		Assert.True(timer.timePaused);
		Assert.True(iTween.Count(Example.Find("Cell00")) > 0);
		int left = timer.timeleft;
		Play("tap Foreground");
		Assert.Same(CardSet(2), Material("Cell00"));
		Assert.True(Example.Find("PowerupPanel").activeSelf);
		Play("tap Cell10");
		// Checked one frame after the tap, while the card is still spinning.
		Assert.NotEqual(0, Example.Find("Cell10").transform.localEulerAngles.y);
		Play("wait 2");
		Assert.Same(CardSet(3), Material("Cell10"));
		// Only the tapped card advances, from 2 to 3; Cell00 shares its colour and stays.
		Assert.Same(CardSet(2), Material("Cell00"));
		Assert.Same(CardSet(3), Material("Cell20"));
		Assert.Equal(0, Example.Find("Cell10").transform.localEulerAngles.y);
		Assert.Equal("RGBA(244, 244, 244, 255)", Camera.main.backgroundColor.ToString());
		Assert.True(Example.Find("GamePanel").activeSelf);
		Assert.True(Example.Find("whereToShowNext").activeSelf);
		Assert.False(Example.Find("PowerupPanel").activeSelf);
		// left was read while the timer was paused, so the two ticks show the timer running again
		// through the closing wait.
		Assert.Equal(left - 2, timer.timeleft);
	}

	[Fact]
	public void MultipleLevelUpTurnsEveryCardOfTheTappedColourOnly () {
		Example.Start();
		// Tapping Cell00, which has colour 2, advances both colour-2 cells one step to 3; Cell20,
		// already 3, is not taken on to 4, and Cell33 stays 4.
		Play("card 2 0 0", "card 2 1 0", "card 3 2 0", "card 4 3 3", "click Powerup_Multiple", "tap Cell00", "wait 1");
		Assert.Same(CardSet(3), Material("Cell00"));
		Assert.Same(CardSet(3), Material("Cell10"));
		Assert.Same(CardSet(3), Material("Cell20"));
		Assert.Same(CardSet(4), Material("Cell33"));
		Assert.True(Example.Find("GamePanel").activeSelf);
		Assert.False(Example.Find("PowerupPanel").activeSelf);
		Assert.False(Game().powerupInProgress);

		// In the endless mode's tutorial the game panel comes back, as after a single level-up.
		Example.Start("GameMode=3");
		Play("set GameManager GameManager.tutorialMode true", "card 2 0 0", "click Powerup_Multiple", "tap Cell00", "wait 1");
		Assert.True(Example.Find("GamePanel").activeSelf);
		Assert.False(Example.Find("GameEndlessPanel").activeSelf);
	}

	[Fact]
	public void ClanLaysUnlockedCardsOnTheGridAddsOnlyNewOnesAndShowsTheTappedOne () {
		Example.Start("highestColor=3");
		// Showing the screen at highest colour 3, then again after raising it to 5, must leave six
		// cards on the board, not duplicates.
		Play("show ClanScreen", "hide ClanScreen", "pref highestColor 5", "show ClanScreen");
		Transform board = Example.Find("bgBoard").transform;
		Assert.Equal(6, board.childCount);
		for (int k = 0; k < board.childCount; k++) {
			// Four cards to a row from the top left: k=5 is the second card of the second row, at
			// x -1.715+1.133 = -0.582 and y -37.593-1.49765 = -39.09065.
			Assert.Equal(-1.715f + 1.133f * (k % 4), board.GetChild(k).position.x, 3);
			Assert.Equal(-37.593f - 1.49765f * (k / 4), board.GetChild(k).position.y, 3);
		}
		// Red is cardSet[2], so the chosen card takes that prefab's material and the Red-face
		// sprite.
		Play("tap bgBoard/Red(Clone)", "wait 1");
		Assert.Equal("Hotrod Red", Label("Card_Name"));
		Assert.StartsWith("Red loves eating chillies", Label("Card_Info"));
		Assert.True(Example.Find("claninfoPanel").activeSelf);
		Assert.False(Example.Find("clanArea").activeSelf);
		Assert.Same(CardSet(2), Material("clanCardSelected"));
		Assert.Equal("Red-face", Get<SpriteRenderer>("clanCardSelected/Face").sprite.name);
		// The camera's position changes from its built (0, 0, -10) to (0, -60, -10).
		Assert.Equal("(0, -60, -10)", Camera.main.transform.position.ToString());
	}

	[Fact]
	public void CheatSheetLaysRowsUpToTheHighestColourAndClearsWhenHidden () {
		Example.Start();
		Play("set GameManager GameManager.currentHighestColor 2", "show CheatSheet");
		Transform panel = Example.Find("DisplayCS_Panel").transform;
		Assert.Equal(11, panel.childCount);
		// The row read here sits at children 1, 4, 7 and 10: Orange, Orange, Equals, Red, spaced
		// 1.03 apart from x 18.4514, at y 2.03-1.3615 = 0.6685.
		string[] row = { "Orange(Clone)", "Orange(Clone)", "Equals(Clone)", "Red(Clone)" };
		int[] child = { 1, 4, 7, 10 };
		for (int i = 0; i < row.Length; i++) {
			Transform card = panel.GetChild(child[i]);
			Assert.Equal(row[i], card.gameObject.name);
			Assert.Equal(18.4514f + 1.03f * i, card.position.x, 3);
			Assert.Equal(2.03f - 1.3615f, card.position.y, 3);
		}
		Play("hide CheatSheet");
		Assert.Equal(0, panel.childCount);
	}

	[Fact]
	public void EarnedPopupShowsRisesAndGoesBackWhereItStarted () {
		Example.Start();
		Play("card 0 1 1");
		Transform popup = Example.Find("Cell11/Popup").transform;
		Vector3 start = popup.localPosition;
		// Two rounds check that a popup can be reused: 120 earned shows at size 75 and 7 shows at
		// size 100.
		int[] earned = { 120, 7 }, size = { 75, 100 };
		for (int round = 0; round < earned.Length; round++) {
			Play("send Cell11/Popup activatePopup " + earned[round], "wait 1");
			Assert.Equal("+" + earned[round], Get<TextMesh>("Cell11/Popup").text);
			Assert.Equal(size[round], Get<TextMesh>("Cell11/Popup").fontSize);
			Assert.True(Get<MeshRenderer>("Cell11/Popup").enabled);
			Assert.False(Get<SpriteRenderer>("Cell11/Face").enabled);
			// Once shown, the popup sits 0.325 below its start in local y.
			Assert.Equal(start.y - 0.325f, popup.localPosition.y, 3);
			Play("send Cell11/Popup deactivatePopup");
			Assert.False(Get<MeshRenderer>("Cell11/Popup").enabled);
			Assert.True(Get<SpriteRenderer>("Cell11/Face").enabled);
			// After deactivation, position and rotation are back where the round began.
			Assert.Equal(start, popup.localPosition);
			Assert.Equal(default(Vector3), popup.localEulerAngles);
		}
	}

	[Fact]
	public void ShareOpensTheSheetWithScoreAndMode () {
		Example.Start("GameMode=3");
		// A score of 250 in mode 3 must appear in the share text printed to the console.
		Play("set GameManager ScoreManager.total_Score 250", "show GameOver");
		Assert.Contains("I just scored 250 points (Limitless mode)", Output("click Share"));
	}

	[Fact]
	public void ScoreLabelsShowScoreFinalScoreHighScoreAndMultiplier () {
		Example.Start("HighScore=500");
		Assert.Equal("Score", Label("ScoreTitle"));
		// After the multiplier changes, the panel is hidden and shown again before the title is
		// read.
		Play("set GameManager ScoreManager.total_Score 120", "set GameManager GameManager.multiplier 2", "hide GamePanel", "show GamePanel", "show GameOver");
		Assert.Equal("120", Label("Score"));
		Assert.Equal("SCORE:120", Label("FinalScore"));
		Assert.Equal("500", Label("HighScore"));
		Assert.Equal("Score(x2)", Label("ScoreTitle"));
	}

	[Fact]
	public void CountersShowHuesBoostersAndAllUnlocked () {
		// highestColor 14 is the last cardSet index, which the clan screen reports as all
		// unlocked.
		Example.Start("TotalHues=33", "scoreBooster=4", "highestColor=14");
		Play("set GameManager GameManager.hues_Earned 7", "show GameOver", "show ClanScreen");
		Assert.Equal("7", Label("HuesEarned"));
		Assert.Equal("33", Label("TotalHues"));
		Assert.Equal("4", Label("BoosterCount"));
		Assert.Equal("All unlocked!", Label("UpgradeLabel"));
	}

	[Fact]
	public void HintsPromptWarnAndClearOnSwipeOrArrowKey () {
		Example.Start();
		Assert.Equal("Swipe to play Hues!", Label("Hint"));
		Play("swipe");
		Assert.Equal("", Label("Hint"));
		// textMode 3 shows the single level-up warning until the arrow key clears it.
		Play("set Hint ingameHUD.textMode 3");
		Assert.Equal("Single Level up may only be used once per round!", Label("Hint"));
		Play("key left");
		Assert.Equal("", Label("Hint"));
		// Time warnings: 8 seconds left prompts a booster, and 5 counts down.
		Play("set GameManager TimedMode.timeleft 8");
		Assert.Equal("Use a Time Booster to add 10 seconds!", Label("Hint"));
		Play("set GameManager TimedMode.timeleft 5");
		Assert.Equal("5 Seconds remaining!", Label("Hint"));
	}

	[Fact]
	public void TutorialPictureFollowsTheSteps () {
		Example.Start();
		Assert.Equal("instruction-1", Get<UISprite>("Instruction").spriteName);
		Play("set GameManager GameManager.tutorialMode true", "set GameManager GameManager.tutorialStepCount 2");
		Assert.Equal("instruction-2", Get<UISprite>("Instruction").spriteName);
		Play("set GameManager GameManager.tutorialGotOrange true");
		Assert.Equal("instruction-3", Get<UISprite>("Instruction").spriteName);
		// In step 3 the instruction is drawn at alpha 200 of 255.
		Assert.Equal("RGBA(255, 255, 255, 200)", Colour("Instruction"));
	}

	[Fact]
	public void ModeLabelAndPictureFollowTheSavedMode () {
		Example.Start("GameMode=2");
		Assert.Equal("Moves", Label("ModeLabel"));
		Assert.Equal("moves", Get<UITexture>("ModePicture").mainTexture.name);
		// With nothing saved, GameMode reads as 1, the timed mode.
		Example.Start();
		Assert.Equal("Time", Label("ModeLabel"));
		Assert.Equal("timed", Get<UITexture>("ModePicture").mainTexture.name);
	}

	[Fact]
	public void ModeButtonsPressOnlyTheChosenModeStoreItAndSayIt () {
		Example.Start();
		string[] buttons = { "Timed", "Moves", "NoLimit" };
		string[] messages = { "60 seconds", "75 moves", "no limit" };
		// Moves first, then NoLimit, then Timed, so each click moves the pressed state away from
		// the previous mode; the saved GameMode is the index plus 1, and the message starts left
		// of its resting place.
		foreach (int m in new[] { 1, 2, 0 }) {
			Play("click " + buttons[m]);
			Assert.Equal(messages[m], Label("Modebased_message"));
			Assert.True(Get<Transform>("Modebased_message").localPosition.x < 0);
			Assert.Equal(m + 1, PlayerPrefs.GetInt("GameMode", 0));
			for (int k = 0; k < buttons.Length; k++) {
				Assert.Equal(k == m, Example.Find(buttons[k] + "/Pressed").activeSelf);
			}
		}
		// Showing Home again presses the saved mode, which is Timed from the last click.
		Play("hide Home", "show Home");
		Assert.True(Example.Find("Timed/Pressed").activeSelf);
		Assert.False(Example.Find("Moves/Pressed").activeSelf);
	}

	[Fact]
	public void MusicClickMutesGreyAndUnmutesToTheUnlockedColourOrRed () {
		Example.Start("highestColor=4");
		// The click is printed to the console. Unmuting at highest colour 4 gives the icon
		// cardSet[4]'s colour, and with AdaptiveUI 0 it gives a fixed red.
		Assert.Contains("clicked:MuteMusic", Output("click Music", "wait 1"));
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
		Assert.Equal("RGBA(120, 120, 120, 255)", Colour("Music/Icon"));
		Play("click Music", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn", 0));
		Assert.Equal(CardColour(4), Colour("Music/Icon"));
		Play("pref AdaptiveUI 0", "click Music", "click Music");
		Assert.Equal("RGBA(216, 68, 68, 255)", Colour("Music/Icon"));
	}

	[Fact]
	public void SoundClickMutesGreyAndUnmutesToTheUnlockedColour () {
		Example.Start();
		Assert.Contains("clicked:MuteSound", Output("click Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
		Assert.Equal("RGBA(120, 120, 120, 255)", Colour("Sound/Icon"));
		Play("click Sound", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOn", 0));
		// With nothing saved, the unmuted icon takes cardSet[2]'s colour.
		Assert.Equal(CardColour(2), Colour("Sound/Icon"));
	}

	[Fact]
	public void AliasShowsPlayerAndSavesTheSubmittedName () {
		Example.Start();
		Assert.Equal("Player", Get<UIInput>("Alias").text);
		Play("submit Alias Zed");
		Assert.Equal("Zed", PlayerPrefs.GetString("PlayerAlias", ""));
	}

	[Fact]
	public void NextColourFollowsCardSetAndTheLastStays () {
		Example.Start();
		// Colour 3 leads to 4; the last colour, 14, leads to itself.
		Assert.Same(Game().cardSet[4], Game().getNextColor(Game().cardSet[3]));
		Assert.Same(Game().cardSet[14], Game().getNextColor(Game().cardSet[14]));
	}

	[Fact]
	public void TimerCountsOnlyUnpausedSeconds () {
		Example.Start();
		TimedMode timer = Get<TimedMode>("GameManager");
		Play("wait 3");
		// Thirty frames of 0.1 s take three seconds off 60.
		Assert.Equal(57, timer.timeleft);
		Play("set GameManager TimedMode.timePaused true", "wait 2", "set GameManager TimedMode.timePaused false", "wait 1");
		// The two paused seconds take nothing; the unpaused set frame and one more second take
		// one, leaving 56, and the timer is still on.
		Assert.Equal(56, timer.timeleft);
		Assert.True(timer.timerOn);
	}

	[Fact]
	public void HintsInMovesAndNoLimitModes () {
		Example.Start("GameMode=2");
		Play("set GameManager GameManager.movesRemaining 12");
		Assert.Equal("Use a Move Booster to get 15 extra moves!", Label("Hint"));
		Play("set GameManager GameManager.movesRemaining 8");
		Assert.Equal("8 moves remaining!", Label("Hint"));
		Example.Start("GameMode=3");
		// Fourteen colour-0 cards fill columns 0 to 3 of rows 0 to 2 and the first two cells of
		// row 3, leaving two cells empty.
		for (int k = 0; k < 14; k++) {
			Play("card 0 " + k % 4 + " " + k / 4);
		}
		Assert.Equal("The board's almost full!", Label("Hint"));
	}

	[Fact]
	public void WithNothingSavedTimedIsPressedAndThreeCardsAreUnlocked () {
		Example.Start();
		Assert.True(Example.Find("Timed/Pressed").activeSelf);
		Assert.False(Example.Find("Moves/Pressed").activeSelf);
		Assert.Equal("0", Label("HighScore"));
		Play("show ClanScreen");
		Assert.Equal(3, Example.Find("bgBoard").transform.childCount);
	}
}
