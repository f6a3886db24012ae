/*
 * Tweens localScale between from and to over duration seconds: each Update moves t_ by
 * Time.deltaTime in direction dir_ and hands it with the easing to Easing.changeVector3. At either
 * end the scale snaps exactly to that end, the tween type then stops, restarts or reverses it, and
 * completeAction fires on every such end. runOnStart starts it at Start, and playForward restarts
 * it from from at any time.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Scale tween beside TransitionMove, such as the fryer's pulse while it waits for a tap.
/// </summary>
public class TransitionScale : BaseTween
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public bool runOnStart = true;
    public float duration = 1f;
    public TweenType type;
    public EaseType easing;
    public UnityEvent completeAction;

    private bool isRunning_;
    private int dir_ = 1;
    private float t_;

    private void Start()
    {
        if(runOnStart)
            isRunning_ = true;
    }
    private void Update()
    {
        if(!isRunning_)
            return;

        t_ += Time.deltaTime * dir_;

        transform.localScale = Easing.changeVector3(from, to, t_, duration, easing);

        if((dir_ == 1 && t_ >= duration) || (dir_ == -1 && t_ <= 0f))
        {
            transform.localScale = dir_ == 1 ? to : from;

            switch(type)
            {
                case TweenType.Once:
                    isRunning_ = false;
                    break;
                case TweenType.Loop:
                    t_ = 0f;
                    transform.localScale = dir_ == 1 ? from : to;
                    break;
                case TweenType.PingPong:
                    // Clamps the overshoot, so with duration 1 a t_ of 1.03 becomes 1 and then
                    // counts back down from there.
                    t_ = dir_ == 1 ? duration : 0f;
                    dir_ *= -1;
                    break;
            }
            completeAction.Invoke();
        }
    }
    public void playForward()
    {
        t_ = 0f;
        dir_ = 1;
        isRunning_ = true;
    }
}
