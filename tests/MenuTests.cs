/*
 * Exercises the menu scene's CanvasManager through the Harness host. Each test seeds preferences
 * with Start, sends commands through Run and asserts on texts, tints, active flags, sprite names,
 * audio and saved preferences. The tests cover the settings toggles, control choice, level
 * selection and locking, the written test's scoring and question drawing, and the exit panel. The
 * KrutiDev theory calls the converter directly, with no scene running. Start does not clear
 * preferences, so a second Start in one test keeps the values from the first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Harness
{
	/// <summary>
	/// Converts to Color32 so that channel values are exact bytes, not floats.
	/// </summary>
	static Color32 Tint(Transform t) { return t.GetComponent<Image>().color; }

	[Fact]
	public void OpeningTheMenuFollowsTheSavedPreferences()
	{
		// Numeric strings are saved as ints. The saved gender spelling "FeMale" is expected to
		// display as "Female".
		Start("MenuScene", "BestScore", "7", "Gender", "FeMale", "Control_Bike", "Right", "Control_Car", "Right", "Music", "0", "Sound", "0");
		Assert.Equal("Best Score : 7", Text("BestScoreText"));
		Assert.Equal("Score : 0", Text("ScoreText"));
		Assert.Equal("Female", Text("MaleFemaleText"));
		Assert.Equal("Female", Get<Image>("MaleFemaleSprite").sprite.name);
		// The chosen control side is tinted 255 green and the other 96.
		Assert.Equal(255, Tint(Obj("Handle").transform.GetChild(1)).g);
		Assert.Equal(96, Tint(Obj("Streeing").transform.GetChild(0)).g);
		Assert.False(Obj("MusicObject").activeSelf);
		Assert.False(Obj("SoundObject").activeSelf);
		Assert.False(Get<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void MusicAndSoundTogglesSaveAndPlay()
	{
		Start("MenuScene");
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Run("call CanvasManager.MusicOnOff\ncall CanvasManager.SoundOnOff");
		// The fallback of 1 means a 0 can only come from a saved write. The later check uses a
		// fallback of 0 for the same reason.
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.False(Obj("MusicObject").activeSelf);
		Assert.False(Obj("SoundObject").activeSelf);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Run("call CanvasManager.MusicOnOff");
		Assert.Equal(1, PlayerPrefs.GetInt("Music", 0));
		Assert.True(Get<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void ControlsHighlightTheChosenSideAndSwitchGroups()
	{
		Start("MenuScene");
		// Saves one car and one bike side, then switches the visible group to bike handles.
		// CarStering switches it back.
		Run("call CanvasManager.Controlles RightString\ncall CanvasManager.Controlles LeftHandle\ncall CanvasManager.BikeHandle");
		Assert.Equal("Right", PlayerPrefs.GetString("Control_Car"));
		Assert.Equal("Left", PlayerPrefs.GetString("Control_Bike"));
		Assert.Equal(255, Tint(Obj("Streeing").transform.GetChild(1)).g);
		Assert.Equal(96, Tint(Obj("Streeing").transform).g);
		Assert.True(Obj("LeftHandle").activeSelf);
		Assert.False(Obj("LeftString").activeSelf);
		Run("call CanvasManager.CarStering");
		Assert.True(Obj("LeftString").activeSelf);
		Assert.False(Obj("LeftHandle").activeSelf);
	}

	[Fact]
	public void GenderTogglesAndIsSaved()
	{
		Start("MenuScene");
		// With no saved gender, the first toggle yields the female value.
		Run("call CanvasManager.MaleFemaleSelection");
		Assert.Equal("FeMale", PlayerPrefs.GetString("Gender"));
		Assert.Equal("Female", Text("MaleFemaleText"));
		Run("call CanvasManager.MaleFemaleSelection");
		Assert.Equal("Male", PlayerPrefs.GetString("Gender"));
		Assert.Equal("Male", Get<Image>("MaleFemaleSprite").sprite.name);
	}

	[Fact]
	public void RoadSignTabsShowOnePage()
	{
		Start("MenuScene");
		// Only the selected tab's page stays active. The chosen tab text is tinted 255 green and
		// the others 118.
		Run("call CanvasManager.Warning_sign\ncall CanvasManager.disableobjects WarningTab");
		Assert.True(Obj("WarningPage").activeSelf);
		Assert.False(Obj("RegulatoryPage").activeSelf);
		Assert.False(Obj("InformationPage").activeSelf);
		Assert.Equal(255, ((Color32)Get<Text>("WarningTab").color).g);
		Assert.Equal(118, ((Color32)Get<Text>("RegulatoryTab").color).g);
	}

	[Fact]
	public void VehicleChoiceLightsStarsLocksLevelsAndFillsProgress()
	{
		// LevelID 5 leaves level 5 unlocked and level 6 locked. StarCar2 = 3 lights star 2 of
		// level 2, while level 0, which has no stars saved, stays at 0 green.
		Start("MenuScene", "LevelID", "5", "StarCar2", "3", "StarBike0", "3", "LevelID_Bike", "14", "LevelID_Scooty", "2");
		Run("call CanvasManager.SelectVehicles Car\ncall CanvasManager.vehicles\nwait 1");
		Transform levels = Obj("LevelCar").transform;
		Assert.Equal(255, Tint(levels.GetChild(2).GetChild(3).GetChild(2)).g);
		Assert.Equal(0, Tint(levels.GetChild(0).GetChild(3).GetChild(0)).g);
		Assert.False(levels.GetChild(5).GetChild(1).gameObject.activeSelf);
		Assert.True(levels.GetChild(6).GetChild(1).gameObject.activeSelf);
		Assert.Equal("Car", PlayerPrefs.GetString("LevelVehicle"));
		// After the one-second wait the level panel is expected to have slid to at least 1350
		// left.
		Assert.True(Obj("LevelCar").GetComponent<RectTransform>().offsetMin.x <= -1350f);
		Assert.Equal("36%", Text("PercentageCar"));
		Assert.Equal("100 %", Text("PercentageBike"));
		// The scooter's progress is compared with 2/13 to three decimal places.
		Assert.Equal(2f / 13f, Get<Image>("ProgressScooty").fillAmount, 3);
		// Scooty reuses the LevelBike panel but not StarBike0, so star 0 stays dark. With
		// LevelID_Scooty 2, level 3 is locked.
		Run("call CanvasManager.SelectVehicles Scooty");
		Assert.Equal(0, Tint(Obj("LevelBike").transform.GetChild(0).GetChild(3).GetChild(0)).g);
		Assert.True(Obj("LevelBike").transform.GetChild(3).GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void LockedLevelAlertsAndOpenLevelLoadsItsScene()
	{
		Start("MenuScene", "LevelVehicle", "Car", "LevelID", "14");
		// Level 15 is above the saved LevelID of 14, so an alert opens. Level 14 loads its scene
		// after the loading text shows.
		Run("call CanvasManager.SelectLevel 15");
		Assert.True(Obj("DialougePanel").activeSelf);
		Assert.Equal("Complete Previous Levels First", Text("DialougeMsg"));
		Run("call CanvasManager.SelectLevel 14\nwait 0.1");
		Assert.Equal("Loading.", Text("LoadingText"));
		Run("wait 0.5");
		Assert.Equal("Day_Parking", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(14, PlayerPrefs.GetInt("SelectLevels"));
		// LevelVehicle is overwritten, but LevelID 14 from the first Start stays saved.
		Start("MenuScene", "LevelVehicle", "Scooty");
		Run("call CanvasManager.SelectLevel 0\nwait 0.6");
		Assert.Equal("Day_Car Bike", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void WrittenTestScoresTwentyQuestionsAndGivesTheResult()
	{
		Start("MenuScene");
		Run("call CanvasManager.setActiveTrue WritingCanvas\ncall CanvasManager.TryAgain");
		CanvasManager m = Object.FindObjectOfType<CanvasManager>();
		for (int q = 1; q <= 20; q++)
		{
			Assert.Equal(q + "/20", Text("TotalQuestionText"));
			Assert.NotEqual("", Text("Question"));
			// The first 12 picks use the correct answer. For an answer of 1, 2 or 3, Answer % 3 +
			// 1 gives 2, 3 or 1, which is always a different option, so the expected score is
			// 12/20.
			int pick = q <= 12 ? m.Answer : m.Answer % 3 + 1;
			Run("call CanvasManager.optionSelection " + pick);
			Assert.False(Get<Button>("OptionButton1").interactable);
			Assert.Equal(pick == m.Answer ? "TrueBlack" : "FalseBlack", Get<Image>("OptionButton" + pick).sprite.name);
			Assert.Equal(q == 20 ? "Result" : "Next", Obj("NextButton").transform.GetChild(0).GetComponent<Text>().text);
			// The counter still shows q after 0.4 seconds and advances only by the next loop's
			// check, after the extra 0.2 seconds.
			Run("call CanvasManager.NextQuestion NextButton\nwait 0.4");
			Assert.Equal(q + "/20", Text("TotalQuestionText"));
			Run("wait 0.2");
		}
		Assert.True(Obj("ResultPanel").activeSelf);
		Assert.False(Obj("WritingTestPanel").activeSelf);
		Assert.Equal("Congratulation,  You Pass the Writing Test", Text("ResultPanelText"));
		Assert.Equal("Score : 12/20", Text("ResultScorePanelText"));
		Assert.Equal(12, PlayerPrefs.GetInt("BestScore"));
	}

	[Fact]
	public void HindiQuestionsShowInTheHindiFontWithTheirOwnSign()
	{
		Start("MenuScene");
		// Each line's first two characters are skipped. The next two '|' fields are the question
		// and first option, converted to KrutiDev to match the displayed text.
		string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", "Hindi.txt"));
		Run("call CanvasManager.setActiveTrue WritingCanvas\ncall CanvasManager.SelectLanguage Hindi");
		Assert.Equal("KrutiDev", Get<Text>("Question").font.name);
		for (int i = 0; i < 60; i++)
		{
			Run("call CanvasManager.TryAgain");
			string question = Text("Question") + "|" + Text("Option1");
			int line = System.Array.FindIndex(lines, l => UnicodeToKrutidev.UnicodeToKrutiDev(string.Join("|", l.Substring(2).Split('|').Take(2))) == question);
			Assert.True(line >= 0, question);
			Assert.Equal(lines[line].Contains("|YES|"), Obj("SignWrittingTest").activeSelf);
			// A line containing "|YES|" shows a sign whose sprite is named after the line's
			// 1-based position.
			if (Obj("SignWrittingTest").activeSelf) Assert.Equal("WT" + (line + 1), Get<Image>("SignWrittingTest").sprite.name);
		}
	}

	[Fact]
	public void EveryLineOfTheEnglishFileIsDrawn()
	{
		Start("MenuScene");
		var seen = new HashSet<string>();
		// Question text and first option are joined with no separator, which is why the expected
		// entry runs "means" into "I". After 600 draws, 24 distinct pairs are expected.
		for (int i = 0; i < 600; i++)
		{
			Run("call CanvasManager.TryAgain");
			seen.Add(Text("Question") + Text("Option1"));
		}
		Assert.Contains("The hand signal with the right arm extended straight out meansI am turning right", seen);
		Assert.Equal(24, seen.Count);
	}

	[Fact]
	public void ExitPanelEmojisRatingLinksAndQuit()
	{
		Start("MenuScene");
		// After picking options 2 and 5, the big emoji sits at child 5's x position, and that
		// option's label grows to size 20. The reset returns it to 17.
		Run("call CanvasManager.setActiveTrue Exitpanel\ncall CanvasManager.Rate_emoj 2\ncall CanvasManager.Rate_emoj 5\nwait 0.5");
		Transform rate = Obj("RatePanel").transform;
		Assert.Equal(rate.GetChild(5).GetComponent<RectTransform>().anchoredPosition.x, Obj("Main_emoji").GetComponent<RectTransform>().anchoredPosition.x);
		Assert.Equal("BigEmoji4", Get<Image>("Main_emoji").sprite.name);
		Assert.Equal(20, rate.GetChild(5).GetChild(0).GetComponent<Text>().fontSize);
		Assert.Equal(new Vector2(0f, -40f), rate.GetChild(5).GetChild(0).GetComponent<RectTransform>().anchoredPosition);
		Run("call CanvasManager.resetpanelExit");
		Assert.Equal(17, rate.GetChild(5).GetChild(0).GetComponent<Text>().fontSize);
		// Opening a URL is printed as "Application.OpenURL: ..." through Program.Print, so Run's
		// returned text holds both links.
		string printed = Run("call CanvasManager.RateApp\ncall CanvasManager.MoreGames\nwait 0.6\ncall CanvasManager.YesButton");
		Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, printed);
		Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/developer?id=Example+Developer", printed);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EscapeClosesTheTopDialogThenPressesTheBackButton()
	{
		Start("MenuScene", "LevelVehicle", "Bike");
		// Escape first closes the open dialog, which plays its pop-out animation. The next Escape
		// opens the exit panel, and the one after that closes it.
		Run("call CanvasManager.SelectLevel 4\nkey Escape\nwait 0.6");
		Assert.False(Obj("DialougePanel").activeSelf);
		Assert.Equal("AlertDialougePopOutAnim", Get<Animator>("DialougePanel").state);
		Run("key Escape");
		Assert.True(Obj("Exitpanel").activeSelf);
		Run("key Escape\nwait 0.6");
		Assert.False(Obj("Exitpanel").activeSelf);
		// After SelectLevel 0, Escape is expected to leave the exit panel closed.
		Run("call CanvasManager.SelectLevel 0\nkey Escape\nwait 0.1");
		Assert.False(Obj("Exitpanel").activeSelf);
	}

	[Fact]
	public void ClickSoundPlaysOnlyWhileSoundIsOn()
	{
		Start("MenuScene");
		AudioSource click = Get<AudioSource>("SoundManager");
		Run("call CanvasManager.ButtonClickSound");
		Assert.Equal("ButtonClick", click.lastOneShot.name);
		Run("call CanvasManager.SoundOnOff\ncall CanvasManager.ButtonClickSound");
		// The count stays at 1 because the click after turning sound off plays nothing.
		Assert.Equal(1, click.oneShots);
	}

	/// <summary>
	/// Each case pairs a Unicode input with the exact KrutiDev string the converter must return.
	/// The last case checks that digits and Latin letters pass through unchanged.
	/// </summary>
	[Theory]
	[InlineData("कर्म", "deZ")]
	[InlineData("धार्मिक", "/kkfeZd")]
	[InlineData("प्रवेश", "izos'k")]
	[InlineData("हिंदी", "fganh")]
	[InlineData("क्षेत्र", "{ks=")]
	[InlineData("श्री रुकें", "Jh :dsa")]
	[InlineData("स्थिति 50 km", "fLFkfr 50 km")]
	public void KrutiDevMovesTheIMatraAndRephAndMapsConjuncts(string unicode, string krutiDev)
	{
		Assert.Equal(krutiDev, UnicodeToKrutidev.UnicodeToKrutiDev(unicode));
	}
}
