/*
 * Handles the Quit button and its confirmation dialog. QuitClicked must run first because it
 * caches playMain for the other handlers. It opens the dialog only while an answer could be
 * locked, then blocks locking and pauses the timer. QuitYes ends the round as a quit with the
 * amount already won, while QuitNo restores locking and the timer after the dialog has closed.
 */
using UnityEngine;
using Firebase.Analytics;
using Firebase;

public class QuitScript : MonoBehaviour
{
	public GameObject quitDialog;
	
	public bool questionAvailable;
	PlayMainCamera playMain;
	
	public bool isOnSevenCrore;
	
	public void QuitClicked()
	{
		playMain = Camera.main.gameObject.GetComponent<PlayMainCamera>();
		playMain.PlayButtonClickSound();
		
		// check if a question is available or not. if not, then do not allow him to quit!
		GameObject optionD = GameObject.Find("Canvas").transform.Find("Option D").gameObject;
		if(!string.IsNullOrEmpty(optionD.transform.GetChild(0).GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text))
		{
			questionAvailable = true;
		}
		else
		{
			if(GlobalUtility.currentQuestionNumber == GlobalUtility.fiftyFiftyUsedOnQuestionNumber)
			{
				 // allow him to quit and win what he has won till this question.
				 questionAvailable = true;
			}
			else
			{
				questionAvailable = false;
			}
		}
		
		// Quitting is refused after the question 16 confirmation, after game over, and while
		// options are still being placed.
		if(!isOnSevenCrore && !GlobalUtility.isGameOver && GlobalUtility.canLockAnswer)
		{	
			GlobalUtility.canLockAnswer = false;
			playMain.timer.GetComponent<TimerScript>().PauseTimer();
			quitDialog.transform.localScale = Vector3.zero;
			iTween.ScaleTo(quitDialog, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
			
			GetWonMoney();
		}
	}
		
	public void QuitYes()
	{
		playMain.PlayButtonClickSound();
		
		GlobalUtility.isQuit = true;
		
		playMain.wrongAnswer.transform.localScale = Vector3.zero;
		iTween.ScaleTo(playMain.wrongAnswer, iTween.Hash("x", 1f, "y", 1f, "z", 1f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));
		
		playMain.wrongAnswer.GetComponent<WrongAnswerScript>().GetWonMoney();
		
		FirebaseAnalytics.LogEvent("quitClicked");
		
		quitDialog.transform.localScale = Vector3.one;
		iTween.ScaleTo(quitDialog, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true));

		playMain.audioSource.PlayOneShot(playMain.longClapMusics[Random.Range(0, playMain.longClapMusics.Count)]);

		GameObject adsManager = GameObject.FindGameObjectWithTag("AdsManager");
		adsManager.GetComponent<AdsManager>().ShowInterstitialAd(0.5f);
	}
	
	public void QuitNo()
	{
		playMain.PlayButtonClickSound();
		
		quitDialog.transform.localScale = Vector3.one;
		// Locking and the timer come back only in QuitDialogHidden, once the close tween ends.
		iTween.ScaleTo(quitDialog, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack, "islocal", true, "oncomplete", "QuitDialogHidden", "oncompletetarget", gameObject));
		
	}
	
	void QuitDialogHidden()
	{
		GlobalUtility.canLockAnswer = true;
		playMain.timer.GetComponent<TimerScript>().ResumeTimer();
	}
	
	void GetWonMoney()
	{
		int index = GlobalUtility.currentQuestionNumber;
		
		string wonMoney = null;
		
		// Panel child n is the row for question n − 1, so question 5 shows question 4's row text.
		// On question 1 nothing has been won, and child 1 would be the arrow button.
		if(index > 1)
		{
			wonMoney = Camera.main.gameObject.GetComponent<PlayMainCamera>().questionPanel.transform.GetChild(index).GetChild(1).gameObject.GetComponent<UnityEngine.UI.Text>().text;
		}
		else
		{
			wonMoney = "₹ 0";
		}
		
		quitDialog.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text = "Are you sure you want to QUIT the game now ? You will win \n" + wonMoney;
	}
}
