/*
 * Drives the end-of-level pop-ups: LevelManagerFF passes a level-info array to levelComplete or
 * levelFail, which store the customer and star counts and play the pop-up animation. The other
 * public methods (setStars, countCoins, countScore, showCustomers) fill the panel from those
 * fields and from PlayerPrefs. They find their Text and Image children by fixed child index, so
 * the order of the hierarchy under this object matters. countCoins also adds the level's earning
 * plus a random tip to the saved coin total. The rate-us dialogue, interstitial ads and restart or
 * home navigation are handled here too, with PlayerPrefs as the state shared across scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameOverFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public AudioClip counting;
	public AudioClip buttonSound;
	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	public AudioSource sourceToPlaySound;
	public bool isSoundOn = true;
	public Sprite[] stars;
	/// <summary>
	/// Set from levelInfo[4]; setStars treats only 1 to 3 as lit stars.
	/// </summary>
	public int achievedStars;
	public int totalCustomers;
	public int serveCustomers;
	public int minutes;
	public int seconds;
	public Animation levelAnimation;
	public string animText;
	public Text tip;
	public Text totalEarning;
	public GameObject rateUsDialogue;
	/// <summary>
	/// Earning of the last counted level (target plus tip), set at the end of runCounting.
	/// </summary>
	int totalScoreInLevel; 
	public GameObject rateUsPopUp;
	/// <summary>
	/// Copied from the LevelFF being replayed in PlayAgain.
	/// </summary>
	public int totalCustomerss, timeOfLevel, minimumEarning;

	public LevelManagerFF levelManagerFF;

	void Start()
	{
		// A missing sound key reads as 1, so sound is on by default.
		int soundSource = PlayerPrefs.GetInt (Constants.soundSource, 1);

		if (soundSource == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}
	}

	public void levelComplete(int[] levelInfo)
	{
		// levelInfo must have at least five entries: index 0 is total customers, 1 is served
		// customers and 4 is stars.
		achievedStars = levelInfo [4];
		serveCustomers = levelInfo [1];
		totalCustomers = levelInfo [0];
		if (isSoundOn) {
			sourceToPlaySound.PlayOneShot (levelCompleteSound);
		}
		levelAnimation = transform.GetComponent<Animation>();		
		animText = levelAnimation["Level Complete pop up"].name;
		transform.parent.gameObject.SetActive (true);
		levelAnimation.Play (animText);

		// Every third level from 3 to 45 schedules the rate-us pop-up: level 9 shows it five
		// seconds later, level 7 does nothing.
		if (PlayerPrefs.GetInt (Constants.currentLevelFF) == 3 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 6 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 9 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 12 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 15 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 18 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 21 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 24 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 27 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 30 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 33 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 36 || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 39  || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 42  || 
			PlayerPrefs.GetInt (Constants.currentLevelFF) == 45) 
		{
			// Invoke finds ShowRateUs by its name string, so renaming that method would make this
			// call quietly do nothing.
			Invoke ("ShowRateUs", 5);

		}
	}

	void ShowRateUs()
	{
		rateUsPopUp.SetActive (true);
	}

	public void NoRateUs()
	{
		rateUsPopUp.SetActive (false);
	}
	public void YesRateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.brilalio.food.court.cooking.game");
	}

	/// <summary>
	/// Mirrors levelComplete with the fail sound and fail animation, but never schedules the
	/// rate-us pop-up.
	/// </summary>
	public void levelFail(int[] levelInfo)
	{
		if (isSoundOn) {
			sourceToPlaySound.PlayOneShot (levelFailSound);
		}
		achievedStars = levelInfo [4];
		serveCustomers = levelInfo [1];
		totalCustomers = levelInfo [0];
		levelAnimation = transform.GetComponent<Animation>();		
		animText = levelAnimation["Level Fail pop up"].name;
		transform.parent.gameObject.SetActive(true);
		levelAnimation.Play(animText);
	}

	public void setStars()
	{
		// Resets all three star images first, so a panel reused from an earlier result starts
		// empty.
		for (int i = 0; i < 3; i++) {
			transform.GetChild (i).GetComponent<Image> ().sprite = stars[0];
		}
		// Lights the first achievedStars children; 2 lights children 0 and 1, while 0 or any value
		// above 3 leaves all three empty.
		if (achievedStars == 1) {
			transform.GetChild (0).GetComponent<Image> ().sprite = stars[1];
		} else if (achievedStars == 2) {
			transform.GetChild (0).GetComponent<Image> ().sprite = stars[1];
			transform.GetChild (1).GetComponent<Image> ().sprite = stars[1];
		} else if (achievedStars == 3) {
			transform.GetChild (0).GetComponent<Image> ().sprite = stars[1];
			transform.GetChild (1).GetComponent<Image> ().sprite = stars[1];
			transform.GetChild (2).GetComponent<Image> ().sprite = stars[1];
		}
		// The interstitial shows only while RemoveAds is 0, which is also its value when unset;
		// both branches show it, and the first also clears isFirstGameOver on the game manager.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (ffGameManager.isFirstGameOver)
			{
				ffGameManager.isFirstGameOver = false;
				AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
				print ("Admob Called");
			}
			else
			{
				print ("Admob Called");
				AdsManager.ShowGameStateAd(eGameStates.MAINMENU);			
			}
		}
	}

	public void countCoins()
	{
		// The counting animation and the ticking sound run side by side as separate coroutines.
		StartCoroutine (runCounting (0.01f));
		StartCoroutine (playSound (1.5f));
	}

	public void countScore()
	{
		StartCoroutine (runCountingOfScore (0.1f));
	}

	public void showCustomers()
	{
		// Children 5/1/0 and 5/1/1 hold the served and total counts; 7 of 10 shows "7" and "/10".
		transform.GetChild (5).GetChild (1).GetChild (0).GetComponent<Text> ().text = serveCustomers.ToString ();
		transform.GetChild (5).GetChild (1).GetChild (1).GetComponent<Text> ().text = "/" + totalCustomers;
	}
	
	public void showTime()
	{
	}

	public void reStartGame()
	{
		// Time scale is reset because sotpGame may have frozen it at 0, and Time.timeScale is
		// global, so a frozen value would carry into the loaded scene.
		Time.timeScale = 1;
		if (isSoundOn) {
			sourceToPlaySound.PlayOneShot (buttonSound);
		}
		Application.LoadLevel (1);
		PlayerPrefs.SetInt ("CameFromLevelComplete", 1);
	}

	public void PlayAgain()
	{
		// The level just played gives its customers, time and earning again, in the same
		// four-entry layout LevelFF.StartGame builds; the final 0 is passed through unchanged.
		LevelFF level = levelManagerFF.levels[int.Parse (PlayerPrefs.GetString("Restart"))].GetComponent<LevelFF> ();
		totalCustomerss = level.totalCustomers;
		timeOfLevel = level.timeOfLevel;
		minimumEarning = level.minimumEarning;
		int[] levelInfo = { totalCustomerss, timeOfLevel, minimumEarning, 0 };
		levelManagerFF.levelSelectedLM (int.Parse (PlayerPrefs.GetString("Restart")), levelInfo);
		transform.parent.gameObject.SetActive (false);
		// Reopens the target screen with the level number and earning that LevelFF.StartGame
		// stored.
		levelManagerFF.onTargetScreen (totalCustomers, PlayerPrefs.GetInt ("Level Number") - 1,
			PlayerPrefs.GetInt("Level Earning"));
	}

	public void sotpGame()
	{
		// Pauses the game only once the player has answered the rate-us dialogue with like or
		// dislike.
		if(PlayerPrefs.GetInt("isRateUsCalled", 0) == 1)
		{
		Time.timeScale = 0;

		}
	}

	IEnumerator runCountingOfScore(float time)
	{
		// Reveals the saved high score in two steps: 100 shows 50 then 100, and 101 shows 50 then
		// 100, because the loop stops after two passes.
		int score = PlayerPrefs.GetInt(Constants.highScoreFF, 0);
		int scoreToShowDivision = score / 2;
		int scoreToShow = scoreToShowDivision;
		for(int i = 0; i < 2; i++)
		{
			transform.GetChild(5).GetChild(2).GetChild(0).GetComponent<Text>().text = scoreToShow.ToString();
			if(scoreToShow >= score)
				break;
			scoreToShow += scoreToShowDivision;
			yield return new WaitForSeconds(time);
		}
		StopCoroutine ("runCountingOfScore");
	}
	
	IEnumerator runCounting(float time)
	{
		int totalCoins = PlayerPrefs.GetInt (Constants.totalCoinsFF, 0);
		// The step is a twentieth of the saved total, so 400 coins shows 20, 40, up to 400 with a
		// 0.01 s pause between them; below 20 coins the step is 0 and the label stays at 0 for all
		// twenty passes.
		int coinsToShowDivision = totalCoins / 20;
		int coinsToShow = coinsToShowDivision;
		
		for(int i = 0; i < 20; i++)
		{
			transform.GetChild(3).GetChild(1).GetComponent<Text>().text = coinsToShow.ToString();
			if(coinsToShow >= totalCoins)
				break;
			coinsToShow += coinsToShowDivision;
			yield return new WaitForSeconds(time);
		}
		// Once counting ends, the label switches to the level target, which is what this level
		// earned.
		transform.GetChild(3).GetChild(1).GetComponent<Text>().text = ffGameManager.target.ToString();
		transform.GetChild(3).GetChild(1).localScale = new Vector3(1,1,1);
		// The integer overload of Range excludes its upper bound, so the tip is 2, 3 or 4.
		int tipFromCustomer = UnityEngine.Random.Range(2, 5) ;
		tip.text = tipFromCustomer.ToString();
		// A target of 50 and a tip of 3 give 53, which is added to the saved coin total and shown
		// on the shared coin display.
		totalScoreInLevel =  ffGameManager.target + tipFromCustomer;
		totalEarning.text = totalScoreInLevel.ToString();
		PlayerPrefs.SetInt (Constants.totalCoinsFF, PlayerPrefs.GetInt (Constants.totalCoinsFF) + totalScoreInLevel);
		CoinsFF.Instance.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = PlayerPrefs.GetInt (Constants.totalCoinsFF).ToString ();
		StopCoroutine ("runCounting");
	}

	public void runAd()
	{
		// The counter persists in PlayerPrefs. Starting from 0, calls one to four save 1 to 4. The
		// fifth call reads 4, shows rate-us and saves 1, and the pop-up then recurs every fourth
		// call.
		int adCounter = PlayerPrefs.GetInt ("AdCounter", 0);
		if (adCounter > 3) {
			adCounter = 0; 
			callRateUsDialogue ();
		} 
		adCounter++;
		PlayerPrefs.SetInt("AdCounter",adCounter);
	}

	public void callRateUsDialogue()
	{
		ShowRateUs ();
	}

	public void clickOnLikeButton ()
	{
		// Like and dislike both mark the dialogue as answered; not now leaves the flag unset, so
		// sotpGame will not pause.
		PlayerPrefs.SetInt ("isRateUsCalled", 1);
		closeDialogueOfRateUS ();
	}

	public void clickOnDontLikeButton ()
	{
		PlayerPrefs.SetInt ("isRateUsCalled", 1);
		closeDialogueOfRateUS ();
	}

	public void clickOnNotNow ()
	{
		closeDialogueOfRateUS ();
	}

	void closeDialogueOfRateUS()
	{
		// Plays the slide-down animation, and the coroutine hides the dialogue's parent one second
		// later so the animation is seen first.
		Animation splashAnim = rateUsDialogue.GetComponent<Animation> ();		
		string levelAnimationName =  splashAnim["Rate US Down Animation"].name;
		splashAnim.Play (levelAnimationName);
		StartCoroutine (doOfParentOfRateDialogue ());
	}

	IEnumerator doOfParentOfRateDialogue ()
	{
		yield return new WaitForSeconds (1f);
		rateUsDialogue.transform.parent.gameObject.SetActive(false);

		StopCoroutine ("doOfParentOfRateDialogue");
	}

	public void clickOnHomeButton()
	{
		Application.LoadLevel (0);
	}

	IEnumerator playSound(float time)
	{
		// With 1.5 s the tick plays about fifteen times, 0.1 s apart, at half volume; when sound
		// is off the loop still runs but plays nothing.
		while (true) {
			if (isSoundOn) {
				sourceToPlaySound.PlayOneShot (counting, 0.5f);
			}
			time -= 0.1f;
			if(time <= 0)
				break;

			yield return new WaitForSeconds(0.1f);
		}
		StopCoroutine ("playSound");
	}

	void OnEnable()
	{
	}
	public void RewardAfterVideo()
	{
		// Adds twice the stored LevelCoins value to the saved coin total; a LevelCoins of 25 adds
		// 50.
		int coins = PlayerPrefs.GetInt ("LevelCoins") + PlayerPrefs.GetInt ("LevelCoins");
		PlayerPrefs.SetInt (Constants.totalCoinsFF, PlayerPrefs.GetInt (Constants.totalCoinsFF) + coins);
	}

	public void WatchVideoToEarnFiftyCoins()
	{
		print ("yes");
		// RewardAfterVideo is passed as the callback for the rewarded video.
		AdsManager.ShowRewardedVideo (RewardAfterVideo);
	}
}
