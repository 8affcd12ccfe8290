/*
 * Runs the per-question countdown. StartTimer picks the length from the question number and calls
 * Timer every second; Timer writes the value into the first child's Text and plays a tick sound.
 * When the count runs out, TimeUp shows the wrong-answer panel and requests an interstitial ad.
 * Pause and resume cancel and restart the same repeating call.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class TimerScript : MonoBehaviour {

	public GameObject wrongAnswer;
	public AudioClip timerMusic;
	public int remainingTime = 45;	// default time

	Text valuePlace;
	PlayMainCamera playMain;

	void Start () {					
		valuePlace = transform.GetChild (0).gameObject.GetComponent<Text> ();
		playMain = Camera.main.gameObject.GetComponent<PlayMainCamera> ();
		timerMusic = playMain.timerMusic;
	}

	public void StartTimer () {
		bool showTimer = true;
		// Questions 1 to 5 get 45 seconds, 6 to 10 get 60, and above 10 no countdown starts.
		if (GlobalUtility.currentQuestionNumber <= 5) {
			remainingTime = 45;
		} else if (GlobalUtility.currentQuestionNumber > 5 && GlobalUtility.currentQuestionNumber <= 10) {
			remainingTime = 60;
		} else if (GlobalUtility.currentQuestionNumber > 10) {
			showTimer = false;
		}
		if (showTimer) {
			InvokeRepeating ("Timer", 0.0f, 1.0f);
		}
	}

	void Timer () {
		// The value is shown before it is decremented, so with 45 the label reads 45 at once and 0
		// after 45 seconds, and TimeUp fires on the next tick.
		if (remainingTime >= 0) {
			valuePlace.text = string.Empty + remainingTime;
			remainingTime--;
			playMain.audioSource.PlayOneShot (timerMusic);
		} else {
			TimeUp ();
		}
	}

	void TimeUp () {
		CancelInvoke ("Timer");
		Debug.Log ("play time up music.");
		GlobalUtility.isQuit = false;
		GlobalUtility.canLockAnswer = false;
		wrongAnswer.transform.localScale = Vector3.zero;
		iTween.ScaleTo (wrongAnswer, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time" , 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
		playMain.audioSource.PlayOneShot (playMain.wrongAnswerBGMusic);
		wrongAnswer.GetComponent<WrongAnswerScript> ().ShowTimeUp ();
		FirebaseAnalytics.LogEvent ("timeUp");
		GameObject.FindGameObjectWithTag ("AdsManager").GetComponent<AdsManager> ().ShowInterstitialAd (0.5f);
	}

	public void ResetTime () {
		remainingTime = 0;
		valuePlace.text = string.Empty + remainingTime;
	}

	public void PauseTimer () {
		if (GlobalUtility.currentQuestionNumber <= 10) {
			CancelInvoke ("Timer");
		}
	}

	public void ResumeTimer () {
		if (GlobalUtility.currentQuestionNumber <= 10) {
			InvokeRepeating ("Timer", 0.0f, 1.0f);
		}
	}

}
