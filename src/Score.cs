/*
 * Shows and keeps a running score: it starts from the value saved under Constants.highScore, and
 * addScore adds an order's score, saves the new total, plays the "Coin Bar" clip and redraws the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour 
{
	public UiManager uiManager;
	public Animation scoreAnims;
	public int score;
	public string textAnim;
	public AudioClip addScoreSound;
	public AudioSource addScoreSource;
	public bool isSoundOn;

	void Start () 
	{
		
		textAnim = scoreAnims ["Coin Bar"].name;
		score = PlayerPrefs.GetInt(Constants.highScore, 0);
		this.gameObject.transform.GetChild(0).GetComponent<Text>().text = score.ToString();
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
	public void addScore(int scoreOfOrder)
	{
		if(isSoundOn)
		{
			addScoreSource.PlayOneShot(addScoreSound,1);
		}
		score = score + scoreOfOrder;
		// Saved on every call, so the stored value keeps growing from level to level.
		PlayerPrefs.SetInt (Constants.highScore, score);
		scoreAnims.Play(textAnim);
		showScore();
	}
	public void showScore()
	{
		this.gameObject.transform.GetChild(0).GetComponent<Text>().text = score.ToString();
	}
}
