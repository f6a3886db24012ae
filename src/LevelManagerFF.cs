/*
 * Runs the level-select screen and relays calls between the levels, the game manager and the two
 * GameOverFF dialogues. Level starts go to FFGameManager, fail results go to levelDialogues[1] and
 * complete results to levelDialogues[0]. activeLevels and unlockItems reveal progress up to a
 * given level index, reading each level's saved stars from PlayerPrefs. It also shows the target
 * screen and starts play from it.
 */
using UnityEngine;

public class LevelManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject targetScreen;
	public GameObject[] levels;
	public GameObject[] levelDialogues;
	public GameObject[] truck;
	public AudioClip buttonSound;
	public AudioSource buttonSource;
	public bool isSoundOn;
	public GameObject guide;
	public UnityEngine.UI.Text totalCoins;

	public void StopLevelMusic()
	{
		ffGameManager.levelSelectionMusic.Stop ();
		ffGameManager.playMusic ();
	}
	
	void Start()
	{
		int soundSource = PlayerPrefs.GetInt (Constants.soundSource, 1);
		
		if (soundSource == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
		// Shows the saved coin total, which is 0 when unset.
		totalCoins.text = PlayerPrefs.GetInt (Constants.totalCoinsFF).ToString ();
	}

	public void DoActiveLevelSelctionDialogue(){
		gameObject.SetActive(true);  
	}

	public void DoDeActiveLevelSelctionDialogue(){
		gameObject.SetActive(false);  
	}
	
	public void activeLevels(int numberOfLevels)
	{
		int i=0;
		// Only indexes up to 49 are touched. An argument of 3 enables levels 0 to 3 and then marks
		// level 3 as not yet played. An argument of 50 leaves the loop at 51, so no level is
		// marked.
		if (numberOfLevels < 51) {
			for(;i <= numberOfLevels;i++)
			{
				if(i < 50)
				{
					levels[i].GetComponent<UnityEngine.UI.Button> ().enabled = true;
					levels[i].GetComponent<LevelFF>().levelIsPlayed = true;
					levels[i].GetComponent<LevelFF>().achievedStars = PlayerPrefs.GetInt("levelFF"+i+"AchievedStars", 0);
					levels[i].GetComponent<LevelFF>().activeLevelsThings();
				}
			}
			if(i <= 50)
			{
				levels[i-1].GetComponent<LevelFF>().levelIsPlayed = false;
			}
		}
	}
	
	public void unlockItems(int numberOfLevels)
	{
		if (numberOfLevels < 51) {
			for(int i = 0; i <= numberOfLevels;i++)
			{
				if(i < 50)
				{
					levels[i].GetComponent<LevelFF>().unlockItem();
				}
			}
		}
	}
	
	public void levelSelectedLM(int selectedLevel, int[] levelInfo)
	{
		ffGameManager.levelSelectedGM (selectedLevel, levelInfo);
	}
	
	public void levelFailLM(int[] levelInfo)
	{
		levelDialogues [1].GetComponent<GameOverFF> ().levelFail (levelInfo);
	}
	
	public void levelCompleteLM(int[] levelInfo)
	{
		levelDialogues [0].GetComponent<GameOverFF> ().levelComplete (levelInfo);
	}

	public void onTargetScreen(int totalCutomers, int currentLevel, int miniEarning)
	{
		currentLevel++;
		targetScreen.transform.GetChild (2).GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = miniEarning +" Coins ";
		targetScreen.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = totalCutomers.ToString ();
		targetScreen.transform.parent.gameObject.SetActive (true);
		Animation splashAnim = targetScreen.GetComponent<Animation>();		
		string levelAnimationName =  splashAnim["Target screen"].name;
		splashAnim.Play (levelAnimationName);
	}

	public void clickOnPlayButton()
	{
		if (isSoundOn) {
			buttonSource.PlayOneShot (buttonSound);
		}
		Animation splashAnim = targetScreen.GetComponent<Animation> ();		
		string levelAnimationName = splashAnim ["Target screen pop down"].name;
		splashAnim.Play (levelAnimationName);
		ffGameManager.playGame ();
		// The guide shows while TComplete is 0, which is also its value when unset.
		if (PlayerPrefs.GetInt ("TComplete") == 0) {
			guide.SetActive(true);
		} else {
			guide.SetActive(false);
		}
	}
	
	public void clickOnHomeButton()
	{
		// Time scale is restored before leaving, since play may have been paused.
		Time.timeScale = 1;
		if (isSoundOn) {
			buttonSource.PlayOneShot (buttonSound);
		}
		Application.LoadLevel(0);
	}

	void Update () {
	}
	
	
}
