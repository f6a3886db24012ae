/*
 * Counts a level's time down as minutes in child 0 and seconds in child 1. startTimer sets the
 * minutes and starts runTimer, which counts one minute of seconds and then calls decreaseTime to
 * start the next minute or report time up through the UiManager. The shared stopTime flag ends the
 * running coroutine at its next tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Clock : MonoBehaviour 
{
	public UiManager uiManager;
		public int orderTime;
		public Coroutine timerCoroutine;
		public AudioClip clockSound;
		public AudioSource clockSource;
		public bool isSoundOn;
		public int seconds;
		public bool stopTime;
	void Start () 
	{
			int soundWasOn = PlayerPrefs.GetInt(Constants.soundSource, 1);

			if(soundWasOn == 1)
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
		orderTime = levelTime;
		// One minute is taken at once because runTimer counts it: startTimer(2) shows "1:" with 59
		// down to 00, then "0:" with 59 down to 00, then time up is reported.
		orderTime--;
		this.gameObject.transform.GetChild(0).GetComponent<Text>().text = orderTime.ToString() + ":";
		timerCoroutine = StartCoroutine(runTimer(60));

	}
	public void decreaseTime()
	{
		if(orderTime > 0)
		{
			
			orderTime--;
			timerCoroutine = StartCoroutine(runTimer(60));
			this.gameObject.transform.GetChild(0).GetComponent<Text>().text = orderTime.ToString() + ":";
		}
		else
		{
			Debug.Log("Level End");
			uiManager.levelEndDueToTimeUpUM();
		}

	}
	public void stopTimeOfOrder(){
		stopTime = true;
		StopCoroutine (timerCoroutine);
	}
	public 	void increaseTimeOfOrder()
	{
		orderTime++;
		this.gameObject.transform.GetChild(0).GetComponent<Text>().text = orderTime.ToString() + ":";
	}
	public int getMinutes(){
		// Reading the minutes also sets stopTime, so the countdown halts at its next tick.
		stopTime = true;
		return orderTime;
	}
	public int getSeconds(){
		return seconds;
	}
	IEnumerator runTimer(float time)
	{
		while(true)
		{


			seconds = (int)time;
			time--;
			// The tick sound plays only in the final minute, when the decremented time is 3, 2, 1
			// or 0.
			if(isSoundOn && time < 4 && orderTime == 0){
				clockSource.PlayOneShot(clockSound,1);
			}
			if(time > 9)
			{
				this.gameObject.transform.GetChild(1).GetComponent<Text>().text = time.ToString();
			}
			else
			{
				this.gameObject.transform.GetChild(1).GetComponent<Text>().text = "0"+ time.ToString();
			}
				if(stopTime == true)
				{
					break;
				}
			if(time == 0)
			{
				decreaseTime();
				break;
			}
			// WaitForSeconds uses scaled time, so the countdown freezes while Time.timeScale is 0.
			yield return new WaitForSeconds(1);
		}
		StopCoroutine ("runTimer");
	}

	// Update is called once per frame
	void Update () 
	{

	}
}
