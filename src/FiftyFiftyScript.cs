using UnityEngine;

/// <summary>
/// The fifty-fifty lifeline's button; PlayMainCamera marks it used once the last question is confirmed.
/// </summary>
public class FiftyFiftyScript : MonoBehaviour
{
	public bool isUsed;
}
