/*
 * Eases all four channels of an Image, SpriteRenderer or Text color from one color to another,
 * with the same start, delay and direction handling as the alpha transition. At each end it snaps
 * to the exact color, then stops, loops or reverses, fires completeAction and, with oneTime,
 * removes itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TransitionColor : BaseTween
{
    public Color from = Color.white;
    public Color to = Color.white;
    public float delay;
    public bool runOnStart = true;
    public float duration = 1f;
    public bool oneTime = true;
    public TweenType type;
    public EaseType easing;
    public UnityEvent completeAction;
    public TransitionParams[] transitionParams;

    /// <summary>
    /// Prefers Image, then SpriteRenderer, and otherwise uses Text; there is no CanvasGroup case
    /// here.
    /// </summary>
    private Color target
    {
        get
        {
            if(image_)
                return image_.color;
            else if(spRend_)
                return spRend_.color;
            else
                return text_.color;
        }
        set
        {
            if(image_)
                image_.color = value;
            else if(spRend_)
                spRend_.color = value;
            else
                text_.color = value;
        }
    }

    private bool isRunning_;
    private int dir_ = 1;
    private Image image_;
    private SpriteRenderer spRend_;
    private Text text_;
    private float t_;
    private Color temp_;

    private TransitionParams currentParam_;

    private void Awake()
    {
        image_ = GetComponent<Image>();
        spRend_ = GetComponent<SpriteRenderer>();
        text_ = GetComponent<Text>();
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

        // Every channel comes from from and to, so the object's own color is overwritten, not
        // blended. From white to black with Linear, duration 2 and t_ 0.5, the result is grey 0.75
        // at alpha 1.
        temp_.r = Easing.changeValue(from.r, to.r, t_, currentParam_.duration, currentParam_.easing);
        temp_.g = Easing.changeValue(from.g, to.g, t_, currentParam_.duration, currentParam_.easing);
        temp_.b = Easing.changeValue(from.b, to.b, t_, currentParam_.duration, currentParam_.easing);
        temp_.a = Easing.changeValue(from.a, to.a, t_, currentParam_.duration, currentParam_.easing);

        target = temp_;

        if((dir_ == 1 && t_ >= currentParam_.duration) || (dir_ == -1 && t_ <= 0f))
        {
            // Snaps to the exact end color, because t_ overshoots by part of a frame.
            target = dir_ == 1 ? to : from;
            switch(type)
            {
                case TweenType.Once:
                    isRunning_ = false;
                    completeAction.Invoke();
                    // Listeners are cleared, so a later Once run fires none unless they are added
                    // again.
                    completeAction.RemoveAllListeners();
                    break;
                case TweenType.Loop:
                    // Loop restarts from the start color of the current direction, with no delay
                    // between cycles.
                    t_ = dir_ == 1 ? 0f : currentParam_.duration;
                    target = dir_ == 1 ? from : to;
                    completeAction.Invoke();
                    break;
                case TweenType.PingPong:
                    // PingPong keeps the end time it reached and flips dir_, so it eases back from
                    // the next frame.
                    t_ = dir_ == 1 ? currentParam_.duration : 0f;
                    dir_ *= -1;
                    completeAction.Invoke();
                    break;
            }
            // This applies after the first end of any type, so oneTime cuts Loop and PingPong
            // short.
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
        // A non-positive delay starts at once. A positive one calls delayStart by name after that
        // many seconds.
        if(currentParam_.delay <= 0f)
        {
            currentParam_.delay = 0f;
            isRunning_ = true;
        }
        else
            Invoke("delayStart", currentParam_.delay);
    }
    public void start(bool forward = true, int trIndex = -1)
    {
        // Both -1 and an index past the array fall back to the inspector fields. A valid index
        // reuses the array's own TransitionParams object.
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
        t_ = forward ? 0f : currentParam_.duration;
        dir_ = forward ? 1 : -1;
        startTransition();
    }
    /// <summary>
    /// Sets the color at once, but a running tween overwrites it on its next frame.
    /// </summary>
    public void resetColorToBegining()
    {
        target = from;
    }
    public void resetColorToEnd()
    {
        target = to;
    }
}
