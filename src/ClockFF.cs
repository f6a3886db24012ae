/*
 * Counts a level down in minutes and seconds on two child Text labels. startTimer stores one
 * minute less than it is given, because each runTimer coroutine counts a whole minute of seconds.
 * decreaseTime then takes the next minute and starts a new coroutine, or ends the level through
 * UiManagerFF when no minutes remain. A shared stopTime flag, set by stopTimeOfOrder and
 * getMinutes, makes runTimer break out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClockFF : MonoBehaviour {

    public UiManagerFF uiManagerFF;
    public int orderTime;
    public Coroutine timerCoroutine;
    public AudioClip clockSound;
    public AudioSource clockSource;
    public bool isSoundOn;
    public int seconds;
    public bool stopTime;

    // Use this for initialization
    void Start () {
        int getSoundValue = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (getSoundValue == 1)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

	}
	
    public void startTimer(int levelTime)
    {
        // A clock stopped at the end of the last play runs again.
        StopAllCoroutines();
        stopTime = false;
        orderTime = levelTime;
        // Example: a levelTime of 3 shows "2:", and the coroutine then counts 59 down to 0, so the
        // clock first reads 2:59.
        orderTime -= 1;
        transform.GetChild(2).GetComponent<Text>().text = orderTime.ToString() + ":";
        timerCoroutine = StartCoroutine(runTimer(60));
    }
    
    public void decreaseTime()
    {
        if (orderTime > 0)
        {
            orderTime -= 1;
            timerCoroutine = StartCoroutine(runTimer(60));
            transform.GetChild(2).GetComponent<Text>().text = orderTime.ToString() + ":";
        }
        else
        {
            uiManagerFF.levelEndDueToTimeUpUM();
        }
    }


    public void stopTimeOfOrder()
    {
        stopTime = true;
        StopCoroutine(timerCoroutine);
    }

    public void increaseTimeOfOrder()
    {
        orderTime += 1;
        transform.GetChild(2).GetComponent<Text>().text = orderTime.ToString() + ":";
    }

    public int getMinutes()
    {
        // Reading the minutes also sets stopTime, so a running countdown breaks after its next
        // tick.
        stopTime = true;
        return orderTime;
    }

    public int getSeconds()
    {
        return seconds;
    }

 

    IEnumerator runTimer(float time)
    {
        while (true)
        {
            // This is a post-decrement, so seconds keeps the value from before the step while time
            // and the label get the value after it. With 60 passed in, seconds is 60 while the
            // label shows 59.
            seconds =(int) (time--);
            // The clock ticks only in the final minute, for time values 3, 2, 1 and 0.
            if ((isSoundOn) && (time < 4) && orderTime == 0)
            {
                clockSource.PlayOneShot(clockSound, 1f);
            }

            if (time>9)
            transform.GetChild(3).GetComponent<Text>().text = time.ToString();
            else
                transform.GetChild(3).GetComponent<Text>().text = "0"+time.ToString();

            if (stopTime)
            {
                break;
            }
            if (time == 0)
            {
                decreaseTime();
                break;
            }
            yield return new WaitForSeconds(1);
        }
        StopCoroutine("runTimer");
        
    }

	void Update () {
	
	}
}
