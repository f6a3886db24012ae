/*
 * Animates only the alpha of the object's color source and keeps its other channels. Start or
 * start() builds a TransitionParams from the inspector fields or takes one from transitionParams,
 * and startTransition begins it now or after the delay. Update advances time in the current
 * direction, snaps to the exact end alpha, then stops, loops or reverses. completeAction fires at
 * each end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TransitionAlpha : BaseTween
{
    public float from = 1f;
    public float to;
    public float delay;
    public bool runOnStart = true;
    public float duration = 1f;
    public bool oneTime = true;
    public bool useDelayInLoop;
    public TweenType type;
    public EaseType easing;
    public UnityEvent completeAction;
    public TransitionParams[] transitionParams;

    /// <summary>
    /// Uses the first component found in the order Image, SpriteRenderer, Text, CanvasGroup. A
    /// CanvasGroup reads as black with its alpha, and only its alpha is written back.
    /// </summary>
    private Color target
    {
        get
        {
            if(image_)
                return image_.color;
            else if(spRend_)
                return spRend_.color;
            else if(text_)
                return text_.color;
            else
                return new Color(0f,0f,0f,canvasGroup_.alpha);
        }
        set
        {
            if(image_)
                image_.color = value;
            else if(spRend_)
                spRend_.color = value;
            else if(text_)
                text_.color = value;
            else
                canvasGroup_.alpha = value.a;
        }
    }

    private bool isRunning_;
    /// <summary>
    /// At 1 the alpha runs from→to with t_ rising from 0; at -1 it runs to→from with t_ falling
    /// from the duration.
    /// </summary>
    private int dir_ = 1;
    private Image image_;
    private SpriteRenderer spRend_;
    private Text text_;
    private CanvasGroup canvasGroup_;
    private float t_;
    private Color temp_;

    private TransitionParams currentParam_;

    private void Awake()
    {
        image_ = GetComponent<Image>();
        text_ = GetComponent<Text>();
        spRend_ = GetComponent<SpriteRenderer>();
        canvasGroup_ = GetComponent<CanvasGroup>();
    }
    private void Start()
    {
        if(runOnStart)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
            startTransition();
        }
    }
    private void Update()
    {
        if(!isRunning_)
            return;

        t_ += Time.deltaTime * dir_;

        // The current color is read each frame so that only alpha changes. With from 1, to 0,
        // duration 1, Linear and t_ 0.25, the alpha is 0.75.
        temp_ = target;
        temp_.a = Easing.changeValue(from, to, t_, currentParam_.duration, currentParam_.easing);
        target = temp_;

        // t_ usually overshoots by part of a frame, so the alpha is snapped to the exact end value
        // first.
        if((dir_ == 1 && t_ >= currentParam_.duration) || (dir_ == -1 && t_ <= 0f))
        {
            temp_ = target;
            temp_.a = dir_ == 1 ? to : from;
            target = temp_;

            switch(type)
            {
                case TweenType.Once:
                    isRunning_ = false;
                    completeAction.Invoke();
                    // Listeners are dropped after firing once, so a later Once run fires none
                    // unless they are added again.
                    completeAction.RemoveAllListeners();
                    break;
                case TweenType.Loop:
                    // Loop restarts in the same direction from its start value. With
                    // useDelayInLoop it pauses and waits out the delay again before each cycle.
                    t_ = dir_ == 1 ? 0f : currentParam_.duration;
                    temp_ = target;
                    temp_.a = dir_ == 1 ? from : to;
                    target = temp_;
                    completeAction.Invoke();
                    if(useDelayInLoop)
                    {
                        isRunning_ = false;
                        startTransition();
                    }
                    break;
                case TweenType.PingPong:
                    // PingPong keeps the end time it just reached and flips direction.
                    t_ = dir_ == 1 ? currentParam_.duration : 0f;
                    dir_ *= -1;
                    completeAction.Invoke();
                    if(useDelayInLoop)
                    {
                        isRunning_ = false;
                        startTransition();
                    }
                    break;
            }
            // This is checked for every type, so with oneTime even Loop and PingPong stop after
            // their first cycle.
            if(oneTime)
                Destroy(this);
        }
    }
    private void delayStart()
    {
        isRunning_ = true;
    }
    private void startTransition()
    {
        // A zero or negative delay starts at once. Otherwise delayStart is called by name through
        // Invoke, so renaming it stops delayed starts.
        if(currentParam_.delay <= 0f)
        {
            currentParam_.delay = 0f;
            isRunning_ = true;
        }
        else
            Invoke("delayStart", currentParam_.delay);
    }
    public void playForward()
    {
        start();
    }
    public void playReverse()
    {
        start(false);
    }
    public void start(bool forward = true, int trIndex = -1)
    {
        // Both -1 and an index past the array use the inspector fields. A valid index shares the
        // array element, so the delay clamp in startTransition changes that element.
        if(trIndex == -1 || trIndex >= transitionParams.Length)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
        }
        else
        {
            currentParam_ = transitionParams[trIndex];
        }
        // Reverse starts at the full duration with dir_ -1, so the alpha runs from to back to
        // from.
        t_ = forward ? 0f : currentParam_.duration;
        dir_ = forward ? 1 : -1;
        startTransition();
    }
    public void resetAlphaToBegin()
    {
        temp_ = target;
        temp_.a = from;
        target = temp_;
    }
    public void resetAlphaToEnd()
    {
        temp_ = target;
        temp_.a = to;
        target = temp_;
    }
}
