/*
 * Declares a Unity component class with an empty body.
 */
using UnityEngine;

public class CheckForDuplicateQuestions : MonoBehaviour
{
}
