// The game's scenes as Unity would load them: each object, name, tag, child order and component
// that the scripts look up, with the Inspector fields set. Prefabs sit under an inactive object.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Day_Car and Day_Parking share the Car builder, which tells them apart by the active scene's
	/// name.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("MenuScene", Menu);
		Engine.RegisterScene("Day_Car Bike", Bike);
		Engine.RegisterScene("Day_Car", Car);
		Engine.RegisterScene("Day_Parking", Car);
	}

	/// <summary>
	/// Parent is set before deactivating and tagging; with no parent the object sits at the scene
	/// root.
	/// </summary>
	static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (!active) g.SetActive(false);
		if (tag != null) g.tag = tag;
		return g;
	}

	/// <summary>
	/// Every UI object gets a RectTransform, which Top and Show rely on.
	/// </summary>
	static GameObject Ui(string name, GameObject parent, bool active = true)
	{
		GameObject g = Go(name, parent, active);
		g.AddComponent<RectTransform>();
		return g;
	}

	static Text Txt(string name, GameObject parent, string text = "", bool active = true)
	{
		// The text starts empty unless given.
		Text t = Ui(name, parent, active).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Image Img(string name, GameObject parent, Sprite sprite = null, bool active = true)
	{
		Image i = Ui(name, parent, active).AddComponent<Image>();
		i.sprite = sprite;
		return i;
	}

	static Button Btn(string name, GameObject parent, UnityAction onClick = null, bool active = true)
	{
		// A button is an Image object with a Button added, so every Btn also carries an Image; the
		// click listener is optional.
		Button b = Img(name, parent, null, active).gameObject.AddComponent<Button>();
		if (onClick != null) b.onClick.AddListener(onClick);
		return b;
	}

	/// <summary>
	/// Adds a component and returns it, so a builder can set its fields in the same expression.
	/// </summary>
	static T With<T>(this GameObject g) where T : Component, new()
	{
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Every sprite is 100 by 100 and named after its argument.
	/// </summary>
	static Sprite Spr(string name) { return Sprite.Create(name, 100, 100); }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Font Fnt(string name) { return new Font { name = name }; }

	/// <summary>
	/// Panels default to inactive and carry an Animator.
	/// </summary>
	static GameObject Panel(string name, GameObject parent, bool active = false)
	{
		GameObject g = Ui(name, parent, active);
		g.AddComponent<Animator>();
		return g;
	}

	static SoundManager Sounds()
	{
		GameObject g = Go("SoundManager");
		// The manager object's own AudioSource does not play on awake; background music loops on a
		// separate Music child.
		g.AddComponent<AudioSource>().playOnAwake = false;
		SoundManager s = g.AddComponent<SoundManager>();
		s.MusicSource = Go("Music", g).With<AudioSource>();
		s.MusicSource.clip = Clip("BackgroundMusic");
		s.MusicSource.playOnAwake = false;
		s.MusicSource.loop = true;
		s.SwooshSounds = Clip("Swoosh");
		s.SwooshSounds2 = Clip("Swoosh2");
		s.SwooshSounds3 = Clip("Swoosh3");
		s.LevelComplete = Clip("LevelComplete");
		s.CarCrash = Clip("CarCrash");
		s.CarCrashSound = Clip("CarCrashSound");
		s.ButtonClick = Clip("ButtonClick");
		s.CorrectAnswer = Clip("CorrectAnswer");
		s.WrongAnswer = Clip("WrongAnswer");
		s.CarHorn = Clip("CarHorn");
		return s;
	}

	/// <summary>A level strip: each level's number, its lock at child 1, its button, and three stars at child 3.</summary>
	static GameObject Levels(string name, GameObject parent, int count)
	{
		// Levels are numbered from 1 here, so the strip's first child is Level1.
		GameObject strip = Ui(name, parent);
		for (int i = 0; i < count; i++)
		{
			// Each level's children come in a fixed order: Number 0, Lock 1, Play 2, Stars 3.
			GameObject level = Ui("Level" + (i + 1), strip);
			Txt("Number", level, (i + 1).ToString());
			Img("Lock", level, Spr("Lock"));
			Btn("Play", level);
			GameObject stars = Ui("Stars", level);
			// All three stars start tinted opaque black.
			for (int k = 0; k < 3; k++) Img("Star" + (k + 1), stars, Spr("Star")).color = new Color32(0, 0, 0, 255);
		}
		return strip;
	}

	static void Menu()
	{
		Go("Main Camera", null, true, "MainCamera").AddComponent<Camera>();
		SoundManager sound = Sounds();
		CanvasManager m = Go("CanvasManager").With<CanvasManager>();

		GameObject normal = Ui("NormalCanvas", null);
		m.NormalCanvas = normal;
		m.Exitpanel = Panel("Exitpanel", normal);
		m.RtoTrainingTop = Ui("RtoTrainingTop", normal);
		// The main screen's back button shows the exit panel instead of sliding anything.
		Btn("BackButton", m.RtoTrainingTop, () => m.Exitpanel.SetActive(true));
		m.ChooseVehicleTop = Top("ChooseVehicleTop", normal);
		m.LevelofCarTop = Top("LevelofCarTop", normal);
		m.LevelofBikeTop = Top("LevelofBikeTop", normal);
		m.StreetSignPanelTop = Top("StreetSignPanelTop", normal);

		// The settings panel holds the sound, music, steering and handle images and the gender
		// sprite and text.
		GameObject settings = m.SettingPanel = Panel("SettingPanel", normal);
		m.SoundObject = Img("SoundObject", settings, Spr("SoundOn")).gameObject;
		m.MusicObject = Img("MusicObject", settings, Spr("MusicOn")).gameObject;
		m.Streeing = Img("Streeing", settings).gameObject;
		// The steering children are named LeftString and RightString, the same names the car scene
		// passes for its pause options.
		Img("LeftString", m.Streeing);
		Img("RightString", m.Streeing);
		m.Handle = Img("Handle", settings).gameObject;
		// Both handle images start inactive, while the steering ones are active.
		Img("LeftHandle", m.Handle, null, false);
		Img("RightHandle", m.Handle, null, false);
		m.MaleSprite = Spr("Male");
		m.FeMaleSprite = Spr("Female");
		m.MaleFemaleSprite = Img("MaleFemaleSprite", settings).gameObject;
		m.MaleFemaleText = Txt("MaleFemaleText", settings).gameObject;

		GameObject signs = Ui("StreetSignPanel", m.StreetSignPanelTop);
		m.regularotytext = Txt("RegulatoryTab", signs, "Regulatory");
		m.informationtext = Txt("InformationTab", signs, "Information");
		m.warningtext = Txt("WarningTab", signs, "Warning");
		// Only the Regulatory page starts active; the other two start hidden.
		m.RegulatorySigns = SignPage("Regulatory", signs, true);
		m.InformationSigns = SignPage("Information", signs, false);
		m.WarningSigns = SignPage("Warning", signs, false);

		GameObject vehicles = Ui("ChooseVehicle", m.ChooseVehicleTop);
		m.ProgressCar = Img("ProgressCar", vehicles).gameObject;
		m.ProgressBike = Img("ProgressBike", vehicles).gameObject;
		m.ProgressScooty = Img("ProgressScooty", vehicles).gameObject;
		m.PercentageCar = Txt("PercentageCar", vehicles);
		m.PercentageBike = Txt("PercentageBike", vehicles);
		m.PercentageScooty = Txt("PercentageScooty", vehicles);
		m.LevelCar = Levels("LevelCar", m.LevelofCarTop, 34);
		m.LevelBike = Levels("LevelBike", m.LevelofBikeTop, 13);

		m.DialougePanel = Panel("DialougePanel", normal);
		m.DialougeHeading = Txt("DialougeHeading", m.DialougePanel);
		m.DialougeMsg = Txt("DialougeMsg", m.DialougePanel);

		// The rate panel sits two levels below the exit panel, under ExitBox.
		GameObject rate = Ui("RatePanel", Ui("ExitBox", m.Exitpanel));
		Txt("Title", rate, "Rate Us");
		Txt("Message", rate, "Do you really want to exit?");
		string[] labels = { "Hated it", "Disliked it", "It's OK", "Liked it", "Loved it" };
		m.emoji_list = new List<Sprite>();
		// Five emoji images, each with its label, and five big emoji sprites, added in the same
		// order so index i matches.
		for (int i = 0; i < 5; i++)
		{
			Txt("Label", Img("Emoji" + (i + 1), rate, Spr("Emoji" + (i + 1))).gameObject, labels[i]);
			m.emoji_list.Add(Spr("BigEmoji" + (i + 1)));
		}
		// The big emoji and the thank-you text start hidden.
		m.Main_emoji = Img("Main_emoji", m.Exitpanel, null, false).gameObject;
		m.Thnku = Txt("Thnku", m.Exitpanel, "Thank you!", false).gameObject;

		m.LoadingPanel = Ui("LoadingPanel", normal, false);
		m.LoadingImage = Img("LoadingImage", m.LoadingPanel).gameObject;
		m.LoadingText = Txt("LoadingText", m.LoadingPanel).gameObject;

		// The writing canvas starts inactive; its back button hides it and shows the normal canvas
		// again.
		GameObject writing = m.WritingCanvas = Ui("WritingCanvas", null, false);
		m.WrittingPanelTop = Ui("WrittingPanelTop", writing);
		Btn("BackButton", m.WrittingPanelTop, () => { writing.SetActive(false); normal.SetActive(true); });
		GameObject test = Ui("WritingTestPanel", m.WrittingPanelTop);
		m.Question = Glyph("Question", test);
		m.SignWrittingTest = Img("SignWrittingTest", test, null, false).gameObject;
		// The sign image starts inactive with its own Animator.
		m.SignWrittingTest.AddComponent<Animator>();
		m.QuestionPanel = Ui("QuestionPanel", test);
		m.Option1 = Option(1, m.QuestionPanel);
		m.Option2 = Option(2, m.QuestionPanel);
		m.Option3 = Option(3, m.QuestionPanel);
		m.TotalQuestionText = Txt("TotalQuestionText", test);
		m.ScoreText = Txt("ScoreText", test);
		m.BestScoreText = Txt("BestScoreText", test);
		// The next button starts hidden, with a Next text as its child.
		m.NextButton = Btn("NextButton", test, null, false).gameObject;
		Txt("Text", m.NextButton, "Next");
		m.ResultPanel = Ui("ResultPanel", m.WrittingPanelTop, false);
		m.ResultPanelText = Txt("ResultPanelText", m.ResultPanel);
		m.ResultSprite = Img("ResultSprite", m.ResultPanel).gameObject;
		m.ResultScorePanelText = Txt("ResultScorePanelText", m.ResultPanel);
		// The answer and black mark sprites, and the two fonts, are plain named assets.
		m.AnswerTrue = Spr("AnswerTrue");
		m.AnswerFalse = Spr("AnswerFalse");
		m.TrueBlackSprite = Spr("TrueBlack");
		m.FalseBlackSprite = Spr("FalseBlack");
		m.NormalBlackSprite = Spr("NormalBlack");
		m.EnglishFont = Fnt("English");
		m.HindiFont = Fnt("KrutiDev");
	}

	/// <summary>A top panel, off screen until it slides in; its back button slides it out.</summary>
	static GameObject Top(string name, GameObject parent)
	{
		GameObject top = Ui(name, parent);
		RectTransform rt = top.GetComponent<RectTransform>();
		// A y of 1500 puts the panel off screen; its back button returns it to that same position.
		rt.anchoredPosition = new Vector2(0f, 1500f);
		Btn("BackButton", top, () => rt.anchoredPosition = new Vector2(0f, 1500f));
		return top;
	}

	/// <summary>A sign page: the signs' parent sits three levels below the page it shows.</summary>
	static GameObject SignPage(string name, GameObject parent, bool active)
	{
		GameObject page = Ui(name + "Page", parent, active);
		// Inner calls run first, so the tree is Page, Viewport, Content, then the signs' parent,
		// which is what is returned.
		GameObject signs = Ui(name + "Signs", Ui("Content", Ui("Viewport", page)));
		Img("Sign1", signs, Spr(name + "Sign1"));
		Img("Sign2", signs, Spr(name + "Sign2"));
		return signs;
	}

	static Text Glyph(string name, GameObject parent)
	{
		// The text gets an Animator and a hindiGlyph that points back at that same text.
		Text t = Txt(name, parent);
		t.gameObject.AddComponent<Animator>();
		t.gameObject.AddComponent<hindiGlyph>().hindiText = t;
		return t;
	}

	/// <summary>An option button: its text at child 0 and its mark at child 1's child 0.</summary>
	static Text Option(int n, GameObject panel)
	{
		// OptionButtonN holds the option text as child 0 and Mark as child 1, with an inactive
		// Tick inside Mark; the Text is returned, not the button.
		GameObject button = Btn("OptionButton" + n, panel).gameObject;
		Text t = Glyph("Option" + n, button);
		Img("Tick", Ui("Mark", button), null, false);
		return t;
	}
}
