using UnityEngine;

/// <summary>
/// The audience poll lifeline's button; PlayMainCamera marks it used once the last question is confirmed.
/// </summary>
public class AudiencePollScript : MonoBehaviour
{
	public bool isUsed;
}
