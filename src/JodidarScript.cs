using UnityEngine;

/// <summary>
/// The jodidar lifeline's button; PlayMainCamera marks it used once the last question is confirmed.
/// </summary>
public class JodidarScript : MonoBehaviour
{
	public bool isUsed;
}
