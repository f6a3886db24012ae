/*
 * Backs one level button on the level-select screen: Start uncovers the loading screen, and a
 * click sets the game manager's target, may show an ad, covers the screen and starts the level two
 * seconds later through LevelManagerFF. The level index comes from the object's tag and is saved
 * under Restart so GameOverFF.PlayAgain can replay it. The level number and minimum earning are
 * saved for the target screen. LevelManagerFF fills achievedStars and calls activeLevelsThings and
 * unlockItem to show progress.
 */
using UnityEngine;

public class LevelFF : MonoBehaviour {
	
	public LevelManagerFF levelManagerFF;
	public GameObject[] itemsForUnlock;
	public Sprite complete;
	public int totalCustomers, serveCustomers, achievedStars, timeOfLevel;
	public bool levelIsPlayed;
	public bool isGlassFilled;
	public AudioClip levelSelectSound;
	public AudioSource	levelSelectSource;
	public bool isSoundOn;
	public int minimumEarning;
	public GameObject loadingScreen;
	public int levelNumber;

	// Use this for initialization
	void Start () {
		int soundSource = PlayerPrefs.GetInt (Constants.soundSource, 1);
		
		if (soundSource == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
		loadingScreen.SetActive (true);
		loadingScreen.transform.GetChild (0).gameObject.GetComponent<TransitionMove> ().playReverse ();
		loadingScreen.transform.GetChild (1).gameObject.GetComponent<TransitionMove> ().playReverse ();
	}

	public void activeLevelsThings()
	{
		// Swaps in the completed sprite and enables the star images on children 2 to 4; 2 stars
		// enables children 2 and 3. It only enables them, so lit stars stay lit.
		transform.GetComponent<UnityEngine.UI.Image> ().sprite = complete;

		if (achievedStars == 1) {
			transform.GetChild (2).GetComponent<UnityEngine.UI.Image> ().enabled = true;
		} else if (achievedStars == 2) {
			transform.GetChild (2).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			transform.GetChild (3).GetComponent<UnityEngine.UI.Image> ().enabled = true;
		} else if (achievedStars == 3) {
			transform.GetChild (2).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			transform.GetChild (3).GetComponent<UnityEngine.UI.Image> ().enabled = true;
			transform.GetChild (4).GetComponent<UnityEngine.UI.Image> ().enabled = true;
		}
	}

	public void clickOnSelectLevelButton()
	{
		// The target is set before the delayed StartGame so the game manager holds this level's
		// earning goal.
		levelManagerFF.ffGameManager.target = minimumEarning;
		if(isSoundOn)
		{
			levelSelectSource.PlayOneShot(levelSelectSound);
		}

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
			print ("Admob Called");
		}
		loadingScreen.SetActive (true);
		loadingScreen.transform.GetChild (0).gameObject.GetComponent<TransitionMove> ().playForward ();
		loadingScreen.transform.GetChild (1).gameObject.GetComponent<TransitionMove> ().playForward ();
		levelManagerFF.ffGameManager.cameFromLevelComplete = false;
		// StartGame is invoked by name two seconds later, while the loading transition plays
		// forward.
		Invoke ("StartGame", 2);
	}

	public void unlockItem()
	{
		foreach (GameObject item in itemsForUnlock)
		{
			item.SetActive (true);
		}
	}

	void StartGame()
	{
		// This is the same four-entry layout that PlayAgain rebuilds; the tag must parse as an
		// integer level index.
		int[] levelInfo = { totalCustomers, timeOfLevel, minimumEarning, 0 };
		levelManagerFF.levelSelectedLM (int.Parse (transform.tag), levelInfo);
		PlayerPrefs.SetString ("Restart", transform.tag);
		loadingScreen.transform.GetChild (0).gameObject.GetComponent<TransitionMove> ().playReverse ();
		loadingScreen.transform.GetChild (1).gameObject.GetComponent<TransitionMove> ().playReverse ();
		PlayerPrefs.SetInt("Level Number", levelNumber);
		PlayerPrefs.SetInt("Level Earning", minimumEarning);
		levelManagerFF.StopLevelMusic ();
	}

	void Update () {
	}
}
