/*
 * Animates a loading label by cycling its text through five fixed strings, one step every half
 * second, starting from the base string set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingText : MonoBehaviour {

	private Text myTextComponent;

	void Start () {
		myTextComponent = GetComponent<Text> ();
		myTextComponent.text = "Loading. Please wait";
		InvokeRepeating ("ChangeText", 0.0f, 0.5f);
	}

	void ChangeText () {
		// Each branch maps the current text to the next one; text matching none of the five is
		// left unchanged, which stops the cycle.
		if (myTextComponent.text == "Loading. Please wait") {
			myTextComponent.text = "Loading. Please wait.";
		} else if (myTextComponent.text == "Loading. Please wait.") {
			myTextComponent.text = "Loading. Please wait..";
		} else if (myTextComponent.text == "Loading. Please wait..") {
			myTextComponent.text = "Loading. Please wait...";
		} else if (myTextComponent.text == "Loading. Please wait...") {
			myTextComponent.text = "Loading. Please wait...!";
		} else if (myTextComponent.text == "Loading. Please wait...!") {
			myTextComponent.text = "Loading. Please wait";
		} 
	}

}
