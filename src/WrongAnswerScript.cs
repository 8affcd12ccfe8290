/*
 * Fills and handles the end-of-game panel. It writes the title and the won amount into its first
 * two child Text objects. Its buttons reload the current scene, open the native share sheet, or
 * return to the Start scene after setting a flag in GlobalUtility.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;			// for using LoadScene method
using Firebase.Analytics;					// for using Firebase Analytics

public class WrongAnswerScript : MonoBehaviour {

	public void GetWonMoney () {
		int curQueNum = GlobalUtility.currentQuestionNumber;
		string chosenMoney = null;
		// Above question 1, the amount starts as the prize label of the question panel child at
		// the current number. Unless the player quit, it is then replaced by a fixed amount by
		// range: for example, question 7 gives ₹ 10,000 and question 12 gives ₹ 3,20,000.
		if (curQueNum > 1) {
			chosenMoney = Camera.main.gameObject.GetComponent<PlayMainCamera> ().questionPanel.transform.GetChild (curQueNum).GetChild (1).gameObject.GetComponent<Text> ().text;
		} else {
			chosenMoney = "₹ 0";
		}
		if (!GlobalUtility.isQuit) {
			if (GlobalUtility.currentQuestionNumber <= 5) {
				chosenMoney = "₹ 0";
			} else if (GlobalUtility.currentQuestionNumber > 5 && GlobalUtility.currentQuestionNumber <= 10) {
				chosenMoney = "₹ 10,000";
			} else if (GlobalUtility.currentQuestionNumber > 10 && GlobalUtility.currentQuestionNumber <= 16) {
				chosenMoney = "₹ 3,20,000";
			}
		}
		transform.GetChild (1).gameObject.GetComponent<Text> ().text = "You have won \n" + chosenMoney;
	}

	public void ShowSevenCrore () {
		transform.GetChild (0).gameObject.GetComponent<Text> ().text = "Game Complete.!";
		string sevenCrore = "₹ 7,00,00,000";
		transform.GetChild (1).gameObject.GetComponent<Text> ().text = "You have won \n" + sevenCrore;
	}

	public void ShowTimeUp () {
		transform.GetChild (0).gameObject.GetComponent<Text> ().text = "Time Up.!";
		string zeroMoney = "₹ 0";
		transform.GetChild (1).gameObject.GetComponent<Text> ().text = "You have won \n" + zeroMoney;
	}

	public void ReplayClicked () {
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().PlayButtonClickSound ();
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void ShareClicked () {
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().PlayButtonClickSound ();
		new NativeShare ().SetSubject ("Share With...").SetText ("Play this wonderful KBC game & feel like, you are playing on real hot-seat with Amitabh Bacchan. You can get the game here.\n\nAndroid = "+ GlobalUtility.androidLink + "\n\niOS = "+ GlobalUtility.iosLink).Share ();
		FirebaseAnalytics.LogEvent ("sharedFromPlay");
	}

	public void HomeClicked () {
		Camera.main.gameObject.GetComponent<PlayMainCamera> ().PlayButtonClickSound ();
		// Set before the scene change, so the flag is already in place when Start loads.
		GlobalUtility.isComingHomeFromWrongAnswer = true;
		SceneManager.LoadScene ("Start");
	}

}
