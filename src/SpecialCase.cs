/*
 * Holds a text asset field, and its one method only logs a message.
 */
using UnityEngine;

public class SpecialCase : MonoBehaviour
{
    public TextAsset specialCaseTextAsset;

    public void ApplySpecialCase()
    {
        Debug.Log("Enter your special case code here.");
    }
}
