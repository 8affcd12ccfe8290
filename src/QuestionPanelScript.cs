/*
 * Toggles the side question panel between x 300 and x 500 when its arrow button (child 1) is
 * clicked, and swaps the arrow sprite to match. The button is interactable only while the panel
 * rests exactly at one of those two positions, so clicks made during a slide are ignored.
 */
using UnityEngine;

public class QuestionPanelScript : MonoBehaviour
{
	GameObject buttonToShowHide;
	UnityEngine.UI.Button btn;
	
	public Sprite rightArrow;
	public Sprite leftArrow;
	
	void Start()
	{
		buttonToShowHide = transform.GetChild(1).gameObject;
		
		btn = buttonToShowHide.GetComponent<UnityEngine.UI.Button>();
	}
	
	void Update()
	{
		if(gameObject.transform.localPosition.x == 500f || gameObject.transform.localPosition.x == 300f)
		{
			btn.interactable = true;
		}
		else
		{
			btn.interactable = false;
		}
	}
	
	public void ShowOrHide()
	{
		Camera.main.gameObject.GetComponent<PlayMainCamera>().PlayButtonClickSound();
		// At any other x nothing moves, which covers a panel caught mid-slide.
		if(gameObject.transform.localPosition.x == 500f)
		{
			gameObject.transform.localPosition = new Vector3(500, 0, 0);
			iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x - 200, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
			gameObject.transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Image>().sprite = rightArrow;
		}
		else if(gameObject.transform.localPosition.x == 300f)
		{
			gameObject.transform.localPosition = new Vector3(300, 0, 0);
			iTween.MoveTo(gameObject, iTween.Hash("x", gameObject.transform.localPosition.x + 200, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
			gameObject.transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Image>().sprite = leftArrow;
		}
	}
}
