/*
 * Empty MonoBehaviour base class for the alpha, color and move transitions.
 */
using UnityEngine;

public class BaseTween : MonoBehaviour
{
}
