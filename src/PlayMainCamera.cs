/*
 * Runs one quiz question on the play screen. ShowQuestion plays a random narration clip and times
 * every tween from thirds of that clip. A chain of Invoke calls then shows the question text and
 * options A to D one after another, each with its own clip and a letter-by-letter animation.
 * OptionsPlaced finally lets an answer be locked. Round progress and the fetched question and
 * option text are shared with other scripts through the static GlobalUtility fields, which Start
 * resets. Question 16 waits behind a confirmation dialog, and its two public handlers either
 * continue the round or end it as a quit.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Firebase.Analytics;

public class PlayMainCamera : MonoBehaviour
{
	#region Variables
	public AudioClip buttonClickSound;
	
	public AudioClip questionPlaceMusic;
	public AudioClip lockAnswerMusic;
	
	public List<AudioClip> rightAnswerMusics;
	public List<AudioClip> wrongAnswerMusics;
	public List<AudioClip> oneCroreWinMusics;
	public List<AudioClip> sevenCroreWinMusics;
	public List<AudioClip> shortClapMusics;
	public List<AudioClip> longClapMusics;
	public List<AudioClip> breakRequestMusic;
	public List<AudioClip> breakKeBadMusic;
	public AudioClip wrongAnswerBGMusic;
	public AudioClip audiencePollMusic;
	public AudioClip lifelineAnswerMusic;
	public AudioClip timerMusic;
	
	/// <summary>
	/// Indexed by question number minus one, so each list needs at least 16 clips; ShowQuestion
	/// picks one of the two lists at random for every question.
	/// </summary>
	public List<AudioClip> questionAudios = new List<AudioClip>();
	public List<AudioClip> questionAudios2 = new List<AudioClip>();

	/// <summary>
	/// Indexes 0 to 3 hold the clips for options A to D; each option step picks one of the two
	/// lists at random.
	/// </summary>
	public List<AudioClip> optionAudios = new List<AudioClip>();
	public List<AudioClip> optionAudios2 = new List<AudioClip>();

	public GameObject bottomPlace;
	public GameObject questionPlace;
	
	public GameObject optionAPlace;
	public GameObject optionBPlace;
	public GameObject optionCPlace;
	public GameObject optionDPlace;
	
	public GameObject questionPanel;
	public GameObject currentQuestionBar;
	public GameObject wrongAnswer;
	public GameObject timer;
	public GameObject sevenCroreConfirm;
	/// <summary>
	/// Set only by the confirmation handlers; while it is false, reaching question 16 opens the
	/// dialog instead of the question.
	/// </summary>
	bool isSevenCroreConfirmed;
	
	[HideInInspector]
	public bool alreadyGoneDown;
	[HideInInspector]
	public AudioSource audioSource;
	
	KBC kbcManager;
	/// <summary>
	/// Current narration clip and a third of its length; both are kept in fields because the
	/// parameterless iTween oncomplete callbacks (ShowQuestionPlacesNow, HideBottomPlaceNow,
	/// HideQuestionPanelNow) need the same timing that ShowQuestion used.
	/// </summary>
	AudioClip clip;
	float clipLengthByThree;
	
	public Sprite normalOptionSprite;
	public Sprite lockedOptionSprite;
	public Sprite rightOptionSprite;
	public Sprite wrongOptionSprite;
	
	public Sprite modiSprite;
	public Sprite sachinSprite;
	public Sprite rajniSprite;
	
	/// <summary>
	/// Matched by GameObject name in SevenCroreConfirmed and shifted down in Update.
	/// </summary>
	public List<GameObject> topFiveButtons = new List<GameObject>();
	#endregion

	void Start()
	{
		#region Initialize Variables
		// Keeps the display from sleeping while questions are narrated and the player thinks.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		audioSource = GetComponent<AudioSource>();
		GlobalUtility.ChangeVolumeOfAudioSource(audioSource);
		GlobalUtility.ChangeVolumeOfAudioSource(GameObject.Find("Background Music").GetComponent<AudioSource>());
		
		// GlobalUtility fields are static, so values from an earlier round would carry over; they
		// are reset here before the first question.
		GlobalUtility.currentQuestionNumber = 1;
		GlobalUtility.isGameOver = false;
		GlobalUtility.fiftyFiftyUsedOnQuestionNumber = 0;
		GlobalUtility.isComingHomeFromWrongAnswer = false;
		
		kbcManager = GameObject.Find("KBC").GetComponent<KBC>();
		
		// Answers cannot be locked until OptionsPlaced runs for the first question.
		GlobalUtility.canLockAnswer = false;
		#endregion
		
		//hide all question text initially
		for (int i = 0; i < 16; i++)
		{
			// Panel children 2 to 17 are one row per question, and ShowQuestion maps question n to
			// child n + 1; child 0 of every row is hidden here.
			GameObject textToHide = questionPanel.transform.GetChild(i+2).GetChild(0).gameObject;
			textToHide.SetActive(false);
		}
		
		ShowQuestion(GlobalUtility.currentQuestionNumber);
	}

	void Update ()
	{
		// Runs on the first frame after the banner is loaded: each top button moves down 60 units
		// for a standard banner or 100 for any other size, then the flag stops further shifts.
		if(alreadyGoneDown == false && GlobalUtility.isBannerLoaded == true) //only if GUI is already not isGoneDown
		{
			foreach(GameObject button in topFiveButtons)
			{
				Vector2 pos = button.GetComponent<RectTransform>().anchoredPosition;
				button.GetComponent<RectTransform>().anchoredPosition = new Vector2(pos.x,
					pos.y - (AdsManager.Instance.bannerSize == AdSize.Banner ? 60 : 100));
			}
			alreadyGoneDown = true;
		}
	}

	#region Question Related Functions

	/// <summary>
	/// Starts question questionNumber (1 to 16), with all tweens timed from the clip length L. From
	/// 0 to L/3 the places shrink, the caption grows and the panel slides in; from L/3 to 2L/3 the
	/// bar rises; from 2L/3 to L the places grow back, the caption shrinks and the panel slides
	/// out. With a 6 s clip that is 0–2 s, 2–4 s and 4–6 s, and PlaceQuestion runs at 6.5 s.
	/// </summary>
	public void ShowQuestion(int questionNumber)
	{
		// Reads the shared question number; at 16 without confirmation only the dialog is shown,
		// and the round waits for SevenCroreConfirmed or SevenCroreNotConfirmed.
		if(GlobalUtility.currentQuestionNumber == 16 && !isSevenCroreConfirmed)
		{
			ShowSevenCroreConfirmation();
			return;
		}
		
		// Locking stays off and the timer hidden until OptionsPlaced runs for this question.
		GlobalUtility.canLockAnswer = false;
		timer.SetActive(false);
		
		// Random.Range with int arguments excludes the upper bound, so audioChoice is 1 or 2 and
		// one of the switch cases always sets clip.
		int audioChoice = Random.Range(1, 3);
		
		switch(audioChoice)
		{
			case 1:
				clip = questionAudios[questionNumber - 1];
				break;
			case 2:
				clip = questionAudios2[questionNumber - 1];
				break;
		}
		
		audioSource.PlayOneShot(clip);
		
		clipLengthByThree = clip.length / 3;
		
		// Zero delay: the hide starts now, and its oncomplete grows the places back in the last
		// third.
		HideQuestionPlaces(clipLengthByThree, 0);
		
		// Question n's row is panel child n + 1, and the text of its child 1 becomes the bottom
		// caption; QuitScript reads the same row text as the amount won.
		GameObject textToShow = questionPanel.transform.GetChild(questionNumber + 1).GetChild(1).gameObject;
		ShowBottomPlace(textToShow.GetComponent<Text>().text, clipLengthByThree, 0);
		
		ShowQuestionPanel(clipLengthByThree, 0);
		
		// The bar does not move for the first question.
		if(questionNumber != 1)
		{
			// Delay of one third lets the bar rise while the places are squashed, between L/3 and
			// 2L/3.
			MoveCurrentQuestionBar(clipLengthByThree, clipLengthByThree);
		}
		
		// Picks the difficulty: 1–6 easy, 7–12 medium, 13–16 hard; any other number fetches
		// nothing. PlaceQuestion later reads GlobalUtility.currentQuestion and optionA to optionD.
		if(questionNumber >= 1 && questionNumber <= 6)
		{
			kbcManager.GetEasyQuestion();
		}
		else if(questionNumber >= 7 && questionNumber <= 12)
		{
			kbcManager.GetMediumQuestion();
		}
		else if(questionNumber >= 13 && questionNumber <= 16)
		{
			kbcManager.GetHardQuestion();
		}

		// Starts the text chain 0.5 s after the narration ends, by which time every tween above
		// has finished at time L.
		Invoke("PlaceQuestion", clip.length + 0.5f);
	}
	#endregion
	
	#region Animation Functions
	/// <summary>
	/// Grows the question and the four option places vertically from height 0 back to 1; it is
	/// reached through the question place's hide tween.
	/// </summary>
	void ShowQuestionPlaces(float time, float delay)
	{
		questionPlace.transform.localScale = new Vector3(1f, 0f, 1f);
		
		optionAPlace.transform.localScale = new Vector3(1f, 0f, 1f);
		optionBPlace.transform.localScale = new Vector3(1f, 0f, 1f);
		optionCPlace.transform.localScale = new Vector3(1f, 0f, 1f);
		optionDPlace.transform.localScale = new Vector3(1f, 0f, 1f);
		
		iTween.ScaleTo(questionPlace, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		
		iTween.ScaleTo(optionAPlace, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		iTween.ScaleTo(optionBPlace, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		iTween.ScaleTo(optionCPlace, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		iTween.ScaleTo(optionDPlace, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
	}
	
	void ShowQuestionPlacesNow()
	{
		ShowQuestionPlaces(clipLengthByThree, clipLengthByThree);
	}
	
	/// <summary>
	/// Squashes all five places to zero height; only the question place's tween carries the
	/// oncomplete, so the grow-back starts once, not five times.
	/// </summary>
	void HideQuestionPlaces(float time, float delay)
	{
		questionPlace.transform.localScale = Vector3.one;
		
		optionAPlace.transform.localScale = Vector3.one;
		optionBPlace.transform.localScale = Vector3.one;
		optionCPlace.transform.localScale = Vector3.one;
		optionDPlace.transform.localScale = Vector3.one;
		
		iTween.ScaleTo(questionPlace, iTween.Hash("x", 1f, "y", 0f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay, "oncomplete", "ShowQuestionPlacesNow", "oncompletetarget", gameObject));
		
		iTween.ScaleTo(optionAPlace, iTween.Hash("x", 1f, "y", 0f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		iTween.ScaleTo(optionBPlace, iTween.Hash("x", 1f, "y", 0f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		iTween.ScaleTo(optionCPlace, iTween.Hash("x", 1f, "y", 0f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		iTween.ScaleTo(optionDPlace, iTween.Hash("x", 1f, "y", 0f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
	}
	
	/// <summary>
	/// Writes the caption and grows it from zero height; on completion HideBottomPlaceNow shrinks
	/// it again after a further third-clip delay.
	/// </summary>
	void ShowBottomPlace(string textToShow, float time, float delay)
	{
		bottomPlace.transform.GetChild(0).gameObject.GetComponent<Text>().text = "" + textToShow;
		
		bottomPlace.transform.localScale = new Vector3(1f, 0f, 1f);
		iTween.ScaleTo(bottomPlace, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay, "oncomplete", "HideBottomPlaceNow", "oncompletetarget", gameObject));
	}
	
	void HideBottomPlaceNow()
	{
		HideBottomPlace(clipLengthByThree, clipLengthByThree);
	}
	
	void HideBottomPlace(float time, float delay)
	{
		bottomPlace.transform.localScale = Vector3.one;
		iTween.ScaleTo(bottomPlace, iTween.Hash("x", 1f, "y", 0f, "z", 1f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
	}
	
	void ShowQuestionPanel(float time, float delay)
	{
		// The panel jumps to x 500 and slides 200 left to 300 with the right arrow;
		// QuestionPanelScript enables the arrow button only while x is exactly 500 or 300, so it
		// is locked during the slide.
		questionPanel.transform.localPosition = new Vector3(500, 0, 0);
		iTween.MoveTo(questionPanel, iTween.Hash("x", questionPanel.transform.localPosition.x - 200, "y", 0f, "z", 0f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay, "oncomplete", "HideQuestionPanelNow", "oncompletetarget", gameObject));
		questionPanel.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = questionPanel.GetComponent<QuestionPanelScript>().rightArrow;
	}
	
	void HideQuestionPanelNow()
	{
		HideQuestionPanel(clipLengthByThree, clipLengthByThree);
	}
	
	void HideQuestionPanel(float time, float delay)
	{
		// Reverse of ShowQuestionPanel: jumps to 300 and slides back to 500 with the left arrow.
		questionPanel.transform.localPosition = new Vector3(300, 0, 0);
		iTween.MoveTo(questionPanel, iTween.Hash("x", questionPanel.transform.localPosition.x + 200, "y", 0f, "z", 0f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
		questionPanel.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = questionPanel.GetComponent<QuestionPanelScript>().leftArrow;
	}
	
	void MoveCurrentQuestionBar(float time, float delay)
	{
		// Each call raises the bar 25 units from where it stands and forces x to 0, so the calls
		// from ShowQuestion add 25 × (n − 1) by question n.
		iTween.MoveTo(currentQuestionBar, iTween.Hash("x", 0f, "y", currentQuestionBar.transform.localPosition.y + 25, "z", 0f, "time", time, "easetype", iTween.EaseType.linear, "islocal", true, "delay", delay));
	}
	#endregion
	
	#region Place Question Functions
	
	void PlaceQuestion()
	{
		// The question text animates over the music length, and the options start after twice that
		// length, which leaves a pause equal to the music length.
		audioSource.PlayOneShot(questionPlaceMusic);
		
		GameObject textToShow = questionPlace.transform.GetChild(0).gameObject;
		textToShow.GetComponent<Text>().text = GlobalUtility.currentQuestion;
		
		textToShow.AddComponent<OneByOneTextAnimation>();
		textToShow.GetComponent<OneByOneTextAnimation>().totalTime = questionPlaceMusic.length;
		
		Invoke("StartPlacingOptions", questionPlaceMusic.length * 2f);
	}
	
	/// <summary>
	/// Shows option A. Each option step uses clip index 0 to 3 from a randomly chosen list,
	/// animates its text over that clip's length and schedules the next step 0.5 s after the clip
	/// ends. The chain goes B, C, D and then OptionsPlaced.
	/// </summary>
	void StartPlacingOptions()
	{
		int audioChoice = Random.Range(1, 3);
		
		AudioClip clip = null;
		
		switch(audioChoice)
		{
			case 1:
				clip = optionAudios[0];
				break;
			case 2:
				clip = optionAudios2[0];
				break;
		}
		
		audioSource.PlayOneShot(clip);
		
		GameObject textToShow = optionAPlace.transform.GetChild(0).GetChild(0).gameObject;
		textToShow.GetComponent<Text>().text = GlobalUtility.optionA;
		
		textToShow.AddComponent<OneByOneTextAnimation>();
		textToShow.GetComponent<OneByOneTextAnimation>().totalTime = clip.length;
		
		Invoke("PlaceOptionB", clip.length + 0.5f);
	}
	
	void PlaceOptionB()
	{
		int audioChoice = Random.Range(1, 3);
		
		AudioClip clip = null;
		
		switch(audioChoice)
		{
			case 1:
				clip = optionAudios[1];
				break;
			case 2:
				clip = optionAudios2[1];
				break;
		}
		
		audioSource.PlayOneShot(clip);
		
		GameObject textToShow = optionBPlace.transform.GetChild(0).GetChild(0).gameObject;
		textToShow.GetComponent<Text>().text = GlobalUtility.optionB;
		
		textToShow.AddComponent<OneByOneTextAnimation>();
		textToShow.GetComponent<OneByOneTextAnimation>().totalTime = clip.length;
		
		Invoke("PlaceOptionC", clip.length + 0.5f);
	}
	
	void PlaceOptionC()
	{
		int audioChoice = Random.Range(1, 3);
		
		AudioClip clip = null;
		
		switch(audioChoice)
		{
			case 1:
				clip = optionAudios[2];
				break;
			case 2:
				clip = optionAudios2[2];
				break;
		}
		
		audioSource.PlayOneShot(clip);
		
		GameObject textToShow = optionCPlace.transform.GetChild(0).GetChild(0).gameObject;
		textToShow.GetComponent<Text>().text = GlobalUtility.optionC;
		
		textToShow.AddComponent<OneByOneTextAnimation>();
		textToShow.GetComponent<OneByOneTextAnimation>().totalTime = clip.length;
		
		Invoke("PlaceOptionD", clip.length + 0.5f);
	}
	
	void PlaceOptionD()
	{
		int audioChoice = Random.Range(1, 3);
		
		AudioClip clip = null;
		
		switch(audioChoice)
		{
			case 1:
				clip = optionAudios[3];
				break;
			case 2:
				clip = optionAudios2[3];
				break;
		}
		
		audioSource.PlayOneShot(clip);
		
		GameObject textToShow = optionDPlace.transform.GetChild(0).GetChild(0).gameObject;
		textToShow.GetComponent<Text>().text = GlobalUtility.optionD;
		
		textToShow.AddComponent<OneByOneTextAnimation>();
		textToShow.GetComponent<OneByOneTextAnimation>().totalTime = clip.length;
		
		Invoke("OptionsPlaced", clip.length + 0.5f);
	}
	
	void OptionsPlaced()
	{
		// Only from here on can an answer be locked for this question.
		GlobalUtility.canLockAnswer = true;
		
		//start the timer
		if(GlobalUtility.currentQuestionNumber <= 10)
		{
			timer.SetActive(true);
			timer.GetComponent<TimerScript>().StartTimer();
		}
	}
	#endregion

	#region Seven Crore Confirm
	/// <summary>
	/// Pops the dialog in from zero scale with a spring ease; nothing else advances until one of
	/// the two handlers below is called.
	/// </summary>
	void ShowSevenCroreConfirmation()
	{
		sevenCroreConfirm.transform.localScale = new Vector3(0f, 0f, 0f);
		iTween.ScaleTo(sevenCroreConfirm, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
	}
		
	/// <summary>
	/// Continues to question 16 and marks the four lifeline buttons found by name as used, showing
	/// each one's child 0 overlay. It also sets isOnSevenCrore on the Quit button, which makes
	/// QuitScript refuse to open its dialog. Buttons with any other name are left alone.
	/// </summary>
	public void SevenCroreConfirmed()
	{
		PlayButtonClickSound();
		isSevenCroreConfirmed = true;
		
		sevenCroreConfirm.transform.localScale = Vector3.one;
		iTween.ScaleTo(sevenCroreConfirm, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		
		ShowQuestion(16);
		
		foreach(GameObject button in topFiveButtons)
		{
			switch(button.name)
			{
				case "Audience Poll":
					button.GetComponent<AudiencePollScript>().isUsed = true;
					button.transform.GetChild(0).gameObject.SetActive(true);
					break;
				case "Video A Friend":
					button.GetComponent<VideoAFriendScript>().isUsed = true;
					button.transform.GetChild(0).gameObject.SetActive(true);
					break;
				case "50-50":
					button.GetComponent<FiftyFiftyScript>().isUsed = true;
					button.transform.GetChild(0).gameObject.SetActive(true);
					break;
				case "Jodidar":
					button.GetComponent<JodidarScript>().isUsed = true;
					button.transform.GetChild(0).gameObject.SetActive(true);
					break;
				case "Quit":
					button.GetComponent<QuitScript>().isOnSevenCrore = true;
					button.transform.GetChild(0).gameObject.SetActive(true);
					break;
			}
		}
	}
	
	/// <summary>
	/// Declining ends the round as a quit: isQuit is set, the result panel pops in and fills in its
	/// won amount, the event is logged, a random long clap plays and ShowInterstitialAd is called
	/// with 0.5f.
	/// </summary>
	public void SevenCroreNotConfirmed()
	{
		isSevenCroreConfirmed = false;
		
		sevenCroreConfirm.transform.localScale = Vector3.one;
		iTween.ScaleTo(sevenCroreConfirm, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		
		PlayButtonClickSound();
		
		GlobalUtility.isQuit = true;
		
		wrongAnswer.transform.localScale = Vector3.zero;
		iTween.ScaleTo(wrongAnswer, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
		
		wrongAnswer.GetComponent<WrongAnswerScript>().GetWonMoney();
		
		FirebaseAnalytics.LogEvent("quitBeforeSevenCrore");
		// Random.Range(0, Count) can return any index; an empty list would make index 0 out of
		// range.
		audioSource.PlayOneShot(longClapMusics[Random.Range(0, longClapMusics.Count)]);
		
		GameObject adsManager = GameObject.FindGameObjectWithTag("AdsManager");
		adsManager.GetComponent<AdsManager>().ShowInterstitialAd(0.5f);
	}
	#endregion

	/// <summary>
	/// Runs only when the interstitial is already loaded; otherwise nothing plays and no ad is
	/// shown.
	/// </summary>
	public void ShowAdOnFifthQuestionComplete()
	{
		Debug.Log("show a video ad here. but currently, we are showing an interstitial.");
		
		GameObject adsManager = GameObject.FindGameObjectWithTag("AdsManager");
		
		AdsManager ads = adsManager.GetComponent<AdsManager>();
		
		if(ads.interstitial.IsLoaded())
		{
			int randomIndex = Random.Range(0, breakRequestMusic.Count);
			audioSource.PlayOneShot(breakRequestMusic[randomIndex]);
			// The delay equals the chosen clip's length, so the ad follows right after the clip.
			Invoke("ShowFifthQuestionAdNow", breakRequestMusic[randomIndex].length);
		}
	}
	
	void ShowFifthQuestionAdNow()
	{
		GameObject adsManager = GameObject.FindGameObjectWithTag("AdsManager");
		adsManager.GetComponent<AdsManager>().ShowInterstitialAd(0);
	}
	
	/// <summary>
	/// Other scripts reach this click sound through the PlayMainCamera on Camera.main.
	/// </summary>
	public void PlayButtonClickSound()
	{
		audioSource.PlayOneShot(buttonClickSound);
	}
}
