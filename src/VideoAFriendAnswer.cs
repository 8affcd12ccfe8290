/*
 * When this object starts, fills its first child's Text with a hint from the chosen friend naming
 * the correct answer, phrased in one of four randomly picked ways.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoAFriendAnswer : MonoBehaviour {

	GameObject answerGo;

	void Start () {
		answerGo = transform.GetChild (0).gameObject;
		ShowAnswer ();
	}

	void ShowAnswer ()
	{
		// The integer overload excludes the upper bound, so this yields 0 to 3, one value per case
		// below.
		int random = Random.Range (0, 4);
		Text ansPlace = answerGo.GetComponent<Text> ();
		string chosenOption = null;
		// Finds which option holds the answer text by exact string comparison; if none matches,
		// chosenOption stays null and the sentence shows nothing before the colon.
		if (GlobalUtility.optionA == GlobalUtility.answer) {
			chosenOption = "Option A";
		} else if (GlobalUtility.optionB == GlobalUtility.answer) {
			chosenOption = "Option B";
		} else if (GlobalUtility.optionC == GlobalUtility.answer) {
			chosenOption = "Option C";
		} else if (GlobalUtility.optionD == GlobalUtility.answer) {
			chosenOption = "Option D";
		}
		switch (random) {
		    case 0:
			ansPlace.text = GlobalUtility.choosenFriendName + " says that,\n\" I am not sure, but answer must be " + chosenOption + " : "+ GlobalUtility.answer + "\"";
			break;
			case 1:
			ansPlace.text = GlobalUtility.choosenFriendName + " says that,\n\" I am 100% sure that, answer is " + chosenOption + " : " + GlobalUtility.answer + "\"";
			break;
			case 2:
			ansPlace.text = GlobalUtility.choosenFriendName + " says that,\n\" As per my knowledge, answer may be " + chosenOption + " : " + GlobalUtility.answer + "\"";
			break;
			case 3:
			ansPlace.text = GlobalUtility.choosenFriendName + " says that,\n\" You can definitely go with " + chosenOption + " : " + GlobalUtility.answer + "\"";
			break;
		}
	}

}
