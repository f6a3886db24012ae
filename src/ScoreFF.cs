/*
 * Keeps a running score, shows it on child 1 and plays the "Coin Bar" clip on each addition. The
 * score loads from and saves to the highScoreFF key.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreFF : MonoBehaviour {

	public UiManagerFF uiManagerff;
	public Animation scoreAnims;
	public int score;
	public string textAnim;
    public AudioClip addScoreSound;
    public AudioSource addScoreSource;
    public bool isSoundOn;

	// Use this for initialization
	void Start () {
		textAnim = scoreAnims ["Coin Bar"].name;
			score = PlayerPrefs.GetInt (Constants.highScoreFF, 0);
		transform.GetChild(1).GetComponent<Text> ().text = score.ToString ();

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
	
	public void addScore (int scoreOfOrder) {

        if (isSoundOn)
        {
            addScoreSource.PlayOneShot(addScoreSound, 1f);
        }

        score = score + scoreOfOrder;
        // Each addition overwrites the stored value with the running total, without comparing it
        // to the value already saved.
        PlayerPrefs.SetInt (Constants.highScoreFF, score);
		scoreAnims.Play(textAnim);
        showScore();
	}

    public void showScore()
    {
        transform.GetChild(1).GetComponent<Text>().text = score.ToString();
    }
}
