/*
 * Builds the game's two scenes in code and registers them with the scene loader under "Start" and
 * "Play". Each builder makes GameObjects, adds the game's scripts and fills their public fields,
 * wiring buttons to handlers as the inspector's OnClick list would. AddComponent runs Awake at
 * once here, so a field set after it is missing during Awake but is in place by Start, which runs
 * on a later step. Child order follows creation order, and some scripts reach children by index.
 * The art and sound are sprites that carry only a name and clips one second long.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the game's two scenes from its components, as Unity loads them from the editor's scenes,
/// with blank placeholder art: named sprites and named clips a second long.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sixteen prize strings, one per rung of the ladder built in BuildPlay and read as prizes[rung
	/// - 1], so Rung 1 shows the first and Rung 16 the last.
	/// </summary>
	static readonly string[] prizes = { "₹ 1,000", "₹ 2,000", "₹ 3,000", "₹ 5,000", "₹ 10,000", "₹ 20,000", "₹ 40,000", "₹ 80,000",
		"₹ 1,60,000", "₹ 3,20,000", "₹ 6,40,000", "₹ 12,50,000", "₹ 25,00,000", "₹ 50,00,000", "₹ 1,00,00,000", "₹ 7,00,00,000" };

	/// <summary>
	/// Must run before SceneManager.LoadScene, which logs and does nothing for a name with no
	/// builder; Program.Launch calls it first.
	/// </summary>
	public static void Register()
	{
		SceneManager.Register("Start", BuildStart);
		SceneManager.Register("Play", BuildPlay);
	}

	static void BuildStart()
	{
		GameObject ads = new GameObject("Ads Manager");
		// Set before AddComponent, so the tag is already in place when AdsManager's Awake runs.
		ads.tag = "AdsManager";
		ads.AddComponent<AdsManager>();
		
		// A null parent leaves the label a root object, and LoadingText is added after the Text,
		// so the Text is already there when LoadingText's Awake runs.
		Label(null, "Loading Text", string.Empty).gameObject.AddComponent<LoadingText>();
	}

	static void BuildPlay()
	{
		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		// Added after Camera and AudioSource, so both are on the object when PlayMainCamera's
		// Awake runs; the many fields set on it below are filled only afterwards.
		PlayMainCamera play = mainCamera.AddComponent<PlayMainCamera>();
		
		AudioSource music = new GameObject("Background Music").AddComponent<AudioSource>();
		music.clip = Clip("background music");
		music.Play();
		
		KBC kbc = new GameObject("KBC").AddComponent<KBC>();
		// Each file is read from Assets/Add QA/Text Files under the program's own folder; a
		// missing file throws and leaves the scene half built.
		kbc.easyQuestions = TextFile("EasyQuestions.txt");
		kbc.easyAnswers = TextFile("EasyAnswers.txt");
		kbc.mediumQuestions = TextFile("MediumQuestions.txt");
		kbc.mediumAnswers = TextFile("MediumAnswers.txt");
		kbc.hardQuestions = TextFile("HardQuestions.txt");
		kbc.hardAnswers = TextFile("HardAnswers.txt");
		
		Transform canvas = new GameObject("Canvas").transform;
		
		// The top five buttons come first: TalkingWithFriendScript finds Video A Friend at child 2.
		GameObject audiencePoll = TopButton(canvas, "Audience Poll", 0);
		audiencePoll.AddComponent<AudiencePollScript>();
		GameObject fiftyFifty = TopButton(canvas, "50-50", 1);
		fiftyFifty.AddComponent<FiftyFiftyScript>();
		GameObject videoAFriend = TopButton(canvas, "Video A Friend", 2);
		VideoAFriendScript video = videoAFriend.AddComponent<VideoAFriendScript>();
		Bind(videoAFriend, video.VideoAFriendClicked);
		GameObject jodidar = TopButton(canvas, "Jodidar", 3);
		jodidar.AddComponent<JodidarScript>();
		GameObject quitButton = TopButton(canvas, "Quit", 4);
		QuitScript quit = quitButton.AddComponent<QuitScript>();
		Bind(quitButton, quit.QuitClicked);
		play.topFiveButtons = new List<GameObject> { audiencePoll, fiftyFifty, videoAFriend, jodidar, quitButton };
		
		play.questionPlace = Make(canvas, "Question Place");
		play.questionPlace.AddComponent<Image>().sprite = Art("question place");
		Label(play.questionPlace.transform, "Question", string.Empty);
		
		// A single lock dialog serves all four options, and each OptionScript gets the same object
		// as lockAnswerGo.
		GameObject lockDialog = Dialog(canvas, "Lock Dialog", string.Empty);
		play.optionAPlace = Option(canvas, "Option A", lockDialog);
		play.optionBPlace = Option(canvas, "Option B", lockDialog);
		play.optionCPlace = Option(canvas, "Option C", lockDialog);
		play.optionDPlace = Option(canvas, "Option D", lockDialog);
		// Lock Yes and Lock No call Option A's OptionScript, whichever option opened the dialog.
		OptionScript optionScript = play.optionAPlace.GetComponent<OptionScript>();
		Button(lockDialog.transform, "Lock Yes", optionScript.LockYes);
		Button(lockDialog.transform, "Lock No", optionScript.LockNo);
		
		play.bottomPlace = Make(canvas, "Bottom Place");
		Label(play.bottomPlace.transform, "Bottom Text", string.Empty);
		
		play.currentQuestionBar = Make(canvas, "Current Question Bar");
		play.currentQuestionBar.AddComponent<Image>().sprite = Art("current question bar");
		play.currentQuestionBar.transform.localPosition = new Vector3(0f, -200f, 0f);
		
		play.wrongAnswer = Make(canvas, "Result Panel");
		// Starts at zero scale, so Program's Visible check hides it, along with its Replay, Share
		// and Home buttons, until something scales it up.
		play.wrongAnswer.transform.localScale = Vector3.zero;
		WrongAnswerScript result = play.wrongAnswer.AddComponent<WrongAnswerScript>();
		Label(play.wrongAnswer.transform, "Result Title", "Game Over.!");
		Label(play.wrongAnswer.transform, "Result Amount", string.Empty);
		Button(play.wrongAnswer.transform, "Replay", result.ReplayClicked);
		Button(play.wrongAnswer.transform, "Share", result.ShareClicked);
		Button(play.wrongAnswer.transform, "Home", result.HomeClicked);
		
		play.timer = Make(canvas, "Timer");
		play.timer.AddComponent<TimerScript>().wrongAnswer = play.wrongAnswer;
		Label(play.timer.transform, "Timer Text", string.Empty);
		// Deactivated after TimerScript's Awake has already run, so its Start and Update are
		// skipped and FindObjectsOfType leaves it out until it is activated.
		play.timer.SetActive(false);
		
		play.questionPanel = Make(canvas, "Prize Panel");
		play.questionPanel.transform.localPosition = new Vector3(500f, 0f, 0f);
		QuestionPanelScript panel = play.questionPanel.AddComponent<QuestionPanelScript>();
		panel.rightArrow = Art("right arrow");
		panel.leftArrow = Art("left arrow");
		Make(play.questionPanel.transform, "Prize Background").AddComponent<Image>().sprite = Art("prize background");
		// Prize Background is child 0 and Arrow is child 1, so the rungs made below are children 2
		// to 17 of the panel, with Rung 1 at child 2.
		Button(play.questionPanel.transform, "Arrow", panel.ShowOrHide).gameObject.AddComponent<Image>().sprite = panel.leftArrow;
		for (int rung = 1; rung <= 16; rung++)
		{
			// Each rung holds its Highlight at child 0 and its Prize label at child 1.
			GameObject step = Make(play.questionPanel.transform, "Rung " + rung);
			Make(step.transform, "Rung " + rung + " Highlight").AddComponent<Image>().sprite = Art("highlight");
			Label(step.transform, "Rung " + rung + " Prize", prizes[rung - 1]);
		}
		
		play.sevenCroreConfirm = Dialog(canvas, "Last Question Dialog", "Do you want to play the last question for ₹ 7,00,00,000 ?");
		Button(play.sevenCroreConfirm.transform, "Last Yes", play.SevenCroreConfirmed);
		Button(play.sevenCroreConfirm.transform, "Last No", play.SevenCroreNotConfirmed);
		
		quit.quitDialog = Dialog(canvas, "Quit Dialog", string.Empty);
		Button(quit.quitDialog.transform, "Quit Yes", quit.QuitYes);
		Button(quit.quitDialog.transform, "Quit No", quit.QuitNo);
		
		video.chooseAFriendGo = Make(canvas, "Choose A Friend");
		Button(video.chooseAFriendGo.transform, "Modi", video.ModiClicked);
		Button(video.chooseAFriendGo.transform, "Sachin", video.SachinClicked);
		Button(video.chooseAFriendGo.transform, "Rajnikant", video.RajnikantClicked);
		// Deactivated only after its three buttons exist; while it is inactive, none of them can
		// be found or clicked.
		video.chooseAFriendGo.SetActive(false);
		
		video.connectingVideoGo = Dialog(canvas, "Connecting Video", string.Empty);
		video.connectingVideoGo.AddComponent<AudioSource>().clip = Clip("ringing");
		// Children of Connecting Video are its text at 0, Friend Photo at 1 and Countdown at 2,
		// with Countdown Text inside Countdown.
		Make(video.connectingVideoGo.transform, "Friend Photo").AddComponent<Image>();
		Label(Make(video.connectingVideoGo.transform, "Countdown").transform, "Countdown Text", string.Empty);
		
		video.videoAnswer = Dialog(canvas, "Video Answer", string.Empty);
		Button(video.videoAnswer.transform, "Dismiss", video.DismissAnswer);
		
		play.normalOptionSprite = Art("normal option");
		play.lockedOptionSprite = Art("locked option");
		play.rightOptionSprite = Art("right option");
		play.wrongOptionSprite = Art("wrong option");
		play.modiSprite = Art("modi");
		play.sachinSprite = Art("sachin");
		play.rajniSprite = Art("rajni");
		
		play.buttonClickSound = Clip("button click");
		play.questionPlaceMusic = Clip("question place");
		play.lockAnswerMusic = Clip("lock answer");
		play.wrongAnswerBGMusic = Clip("wrong answer background");
		play.audiencePollMusic = Clip("audience poll");
		play.lifelineAnswerMusic = Clip("lifeline answer");
		play.timerMusic = Clip("timer tick");
		// Clips numbers its clips from 1, so these are named right answer 1 to right answer 4.
		play.rightAnswerMusics = Clips("right answer", 4);
		// OptionLocked never picks indexes 5 and 11, so the list reaches past them.
		play.wrongAnswerMusics = Clips("wrong answer", 12);
		play.oneCroreWinMusics = Clips("one crore win", 2);
		play.sevenCroreWinMusics = Clips("seven crore win", 2);
		play.shortClapMusics = Clips("short clap", 2);
		play.longClapMusics = Clips("long clap", 2);
		play.breakRequestMusic = Clips("break request", 2);
		play.breakKeBadMusic = Clips("after break", 2);
		play.questionAudios = Clips("question", 16);
		play.questionAudios2 = Clips("question, second voice,", 16);
		play.optionAudios = Clips("option", 4);
		play.optionAudios2 = Clips("option, second voice,", 4);
	}

	static GameObject Make(Transform parent, string name)
	{
		GameObject gameObject = new GameObject(name);
		// With a null parent this leaves a new root object, which LoadScene removes on the next
		// scene change.
		gameObject.transform.SetParent(parent);
		return gameObject;
	}

	static Text Label(Transform parent, string name, string text)
	{
		Text label = Make(parent, name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	// Binds the click to its handler, as the inspector's OnClick list does.
	static void Bind(GameObject gameObject, Action handler)
	{
		// Each call adds another Button component; the Button helper below relies on there being
		// exactly one, so that GetComponent returns it.
		gameObject.AddComponent<Button>().onClick.AddListener(handler);
	}

	static Button Button(Transform parent, string name, Action handler)
	{
		GameObject button = Make(parent, name);
		Bind(button, handler);
		return button.GetComponent<Button>();
	}

	// A dialog starts closed, at zero scale, with its text at child 0.
	static GameObject Dialog(Transform canvas, string name, string text)
	{
		GameObject dialog = Make(canvas, name);
		// Zero scale hides the dialog and everything under it from Program's Visible check.
		dialog.transform.localScale = Vector3.zero;
		Label(dialog.transform, name + " Text", text);
		return dialog;
	}

	static GameObject TopButton(Transform canvas, string name, int index)
	{
		GameObject button = Make(canvas, name);
		// The position is kept on a separate RectTransform component: index 0 gives x = -400,
		// index 2 gives 0 and index 4 gives 400, all at y = -40.
		button.AddComponent<RectTransform>().anchoredPosition = new Vector2(-400f + 200f * index, -40f);
		GameObject used = Make(button.transform, name + " Used");
		used.AddComponent<Image>().sprite = Art("used mark");
		used.SetActive(false);
		return button;
	}

	static GameObject Option(Transform canvas, string name, GameObject lockDialog)
	{
		GameObject option = Make(canvas, name);
		option.AddComponent<Image>().sprite = Art("normal option");
		OptionScript script = option.AddComponent<OptionScript>();
		script.lockAnswerGo = lockDialog;
		Bind(option, script.OptionClicked);
		// The option's text sits two levels down: Option A, then Option A Place, then Option A
		// Text.
		Label(Make(option.transform, name + " Place").transform, name + " Text", string.Empty);
		return option;
	}

	static Sprite Art(string name)
	{
		// It carries only its name, which Program's screen dump prints in brackets.
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name)
	{
		// 44100 samples at 44100 Hz, so every clip's length is 1 second.
		return AudioClip.Create(name, 44100, 1, 44100, false);
	}

	static List<AudioClip> Clips(string name, int count)
	{
		List<AudioClip> clips = new List<AudioClip>();
		for (int i = 1; i <= count; i++)
			clips.Add(Clip(name + " " + i));
		return clips;
	}

	static TextAsset TextFile(string fileName)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Add QA", "Text Files", fileName)));
	}
}
