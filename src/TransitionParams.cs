/*
 * Serializable duration, delay and easing for one run, chosen by index in start().
 */
using UnityEngine;

[System.Serializable]
public class TransitionParams
{
    public float duration;
    public float delay;
    public EaseType easing;
}
