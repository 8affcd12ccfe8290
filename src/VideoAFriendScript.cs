/*
 * Drives the video-a-friend lifeline. A click checks that the lifeline may run, pauses the timer
 * and slides in a friend chooser. Each friend button records a name and picture and slides the
 * chooser out; when that tween finishes, the connecting panel pops in with a
 * TalkingWithFriendScript added. Dismissing the answer shrinks it, then re-enables answer locking
 * and resumes the timer. The steps chain through iTween oncomplete callbacks, so their order
 * follows the animations.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;					// for using Firebase Analytics

public class VideoAFriendScript : MonoBehaviour {

	public GameObject chooseAFriendGo, connectingVideoGo, videoAnswer;
	public bool isUsed, questionAvailable;
	PlayMainCamera playMain;

	public void VideoAFriendClicked () {
		playMain = Camera.main.gameObject.GetComponent<PlayMainCamera> ();
		playMain.PlayButtonClickSound ();
		GameObject ansDButton = GameObject.Find ("Canvas").transform.Find ("Option D").gameObject;
		// The question counts as available if Option D's nested label has text, or if fifty-fifty
		// was used on the current question.
		if(!string.IsNullOrEmpty(ansDButton.transform.GetChild (0).GetChild (0).gameObject.GetComponent<Text>().text)){
			questionAvailable = true;
		} else if (GlobalUtility.currentQuestionNumber == GlobalUtility.fiftyFiftyUsedOnQuestionNumber) {
			questionAvailable = true;
		} else {
			questionAvailable = false;
		}
		// The lifeline runs once per component lifetime (isUsed), and only while the game is not
		// over and an answer can still be locked. Clearing canLockAnswer blocks answer locking
		// until VideoAFriendAnswerHidden sets it back.
		if (!isUsed && questionAvailable && !GlobalUtility.isGameOver && GlobalUtility.canLockAnswer) {
			GlobalUtility.canLockAnswer = false;
			chooseAFriendGo.SetActive (true);
			chooseAFriendGo.transform.localPosition = new Vector3 (500.0f, 0.0f, 0.0f);
			// Slides the chooser in from local x 500 to 300 over half a second.
			iTween.MoveTo (chooseAFriendGo, iTween.Hash ("x", chooseAFriendGo.transform.localPosition.x - 200f, "y", 0.0f, "z", 0.0f, "time" , 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
			isUsed = true;
			transform.GetChild (0).gameObject.SetActive (true);
			playMain.timer.GetComponent<TimerScript> ().PauseTimer ();
			FirebaseAnalytics.LogEvent ("phoneAFriendUsed");
		}
	}

	public void ModiClicked () {
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().PlayButtonClickSound ();
		// Each friend button resets the chooser to x 300 and slides it back to 500, then calls
		// ChooseAFriendHidden on this object when the tween ends.
		chooseAFriendGo.transform.localPosition = new Vector3 (300.0f, 0.0f, 0.0f);
		iTween.MoveTo (chooseAFriendGo, iTween.Hash ("x", chooseAFriendGo.transform.localPosition.x + 200f, "y", 0.0f, "z", 0.0f, "time" , 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "ChooseAFriendHidden", "oncompletetarget", this.gameObject));
		// The name stored here is read later when the answer text is built.
		GlobalUtility.choosenFriendName = "Na.Mo.";
		connectingVideoGo.transform.GetChild (1).gameObject.GetComponent<Image> ().sprite = Camera.main.gameObject.GetComponent<PlayMainCamera> ().modiSprite;
		// SetNativeSize resizes the image to the new sprite's own dimensions.
		connectingVideoGo.transform.GetChild (1).gameObject.GetComponent<Image> ().SetNativeSize ();
		FirebaseAnalytics.LogEvent ("modi");
	}

	public void SachinClicked () {
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().PlayButtonClickSound ();
		chooseAFriendGo.transform.localPosition = new Vector3 (300.0f, 0.0f, 0.0f);
		iTween.MoveTo (chooseAFriendGo, iTween.Hash ("x", chooseAFriendGo.transform.localPosition.x + 200f, "y", 0.0f, "z", 0.0f, "time" , 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "ChooseAFriendHidden", "oncompletetarget", this.gameObject));
		GlobalUtility.choosenFriendName = "Master Blaster";
		connectingVideoGo.transform.GetChild (1).gameObject.GetComponent<Image> ().sprite = Camera.main.gameObject.GetComponent<PlayMainCamera> ().sachinSprite;
		connectingVideoGo.transform.GetChild (1).gameObject.GetComponent<Image> ().SetNativeSize ();
		FirebaseAnalytics.LogEvent ("sachin");
	}

	public void RajnikantClicked () {
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().PlayButtonClickSound ();
		chooseAFriendGo.transform.localPosition = new Vector3 (300.0f, 0.0f, 0.0f);
		iTween.MoveTo (chooseAFriendGo, iTween.Hash ("x", chooseAFriendGo.transform.localPosition.x + 200f, "y", 0.0f, "z", 0.0f, "time" , 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "ChooseAFriendHidden", "oncompletetarget", this.gameObject));
		GlobalUtility.choosenFriendName = "Thalaiva";
		connectingVideoGo.transform.GetChild (1).gameObject.GetComponent<Image> ().sprite = Camera.main.gameObject.GetComponent<PlayMainCamera> ().rajniSprite;
		connectingVideoGo.transform.GetChild (1).gameObject.GetComponent<Image> ().SetNativeSize ();
		FirebaseAnalytics.LogEvent ("rajnikant");
	}

	void ChooseAFriendHidden () {
		chooseAFriendGo.SetActive (false);
		connectingVideoGo.transform.localScale = Vector3.zero;
		iTween.ScaleTo (connectingVideoGo, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time" , 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
		connectingVideoGo.AddComponent<TalkingWithFriendScript> ();
	}

	public void DismissAnswer (){
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().PlayButtonClickSound ();
		videoAnswer.transform.localScale = Vector3.one;
		iTween.ScaleTo (videoAnswer, iTween.Hash ("x", 0.0f, "y", 0.0f, "z", 0.0f, "time" , 0.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true, "oncomplete", "VideoAFriendAnswerHidden", "oncompletetarget", this.gameObject));
	}

	void VideoAFriendAnswerHidden () {
		GlobalUtility.canLockAnswer = true;
		// playMain is assigned only in VideoAFriendClicked, so this callback relies on that click
		// having run first.
		playMain.timer.GetComponent<TimerScript> ().ResumeTimer ();
	}

}
