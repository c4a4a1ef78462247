/*
 * Declares a MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleCharacterBox : MonoBehaviour
{
}
