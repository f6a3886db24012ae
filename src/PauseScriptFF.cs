/*
 * Drives the in-game pause dialogue and its buttons. Pausing opens the dialogue with its pop-up
 * clip, may show an ad, and freezes time a quarter second later through Invoke. Resume, home,
 * restart and PlayAgain all set Time.timeScale back to 1 first. Home and restart reload a scene
 * after restoring the camera culling mask through UiManagerFF, while PlayAgain rebuilds the last
 * level from the index saved under "Restart".
 */
using UnityEngine;

public class PauseScriptFF : MonoBehaviour {

    public UiManagerFF uiManagerff;
    public GameObject pauseDialogue;
    public AudioClip pausePopUpSound;
    public AudioClip pausePopDownSound;
    public AudioClip buttonClick;
    public AudioSource pauseSource;
    public bool isSoundOn;

    public Animation pauseAnimation;
    public string animType;
    public GameObject settingPopUp;
    public int totalCustomerss;
    public int timeOfLevel, minimumEarning;
    public LevelManagerFF levelManagerFF;
    public int totalCustomers;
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
        pauseAnimation = pauseDialogue.GetComponent<Animation>();
    }
	
	public void pauseButtonClicked () {
        Debug.Log("pause");
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Pause");
        pauseDialogue.transform.parent.gameObject.SetActive(true);

        if (isSoundOn)
        {
            pauseSource.PlayOneShot(pausePopUpSound, 1f);
        }
        animType = pauseAnimation["Pause Dialogue pop up"].name;
        pauseAnimation.Play(animType);
        // GetInt returns 0 when the key is absent, so the ad shows unless the key holds another
        // value.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
                         AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
                        print("Admob Called");
        }
		// The freeze waits 0.25 seconds of scaled time after the pop-up clip starts.
		Invoke ("Wait", 0.25f);
        
        
        
    }

    void Wait()
    {
        Time.timeScale = 0;

    }

    public void resumeButtonClicked()
    {
        Debug.Log("resume");
        Time.timeScale = 1;
        // A pause pressed less than 0.25 seconds ago must not freeze the game after this.
        CancelInvoke ("Wait");

        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1f);
        }
        // The pop-down clip hides the dialogue's parent when it ends.
        animType = pauseAnimation["Pause Dialogue pop down"].name;
        pauseAnimation.Play(animType);
        Time.timeScale = 1;
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(pausePopDownSound, 1f);
        }

        
    }
    public void homeButtonClicked()
    {
        // timeScale is global and survives a scene load, so it is reset before scene 0 is loaded.
        Time.timeScale = 1;

        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1f);
        }
        uiManagerff.setOldCullingMask();
        Application.LoadLevel(0);
    }

    public void reStartButtonClicked()
    {
		Time.timeScale = 1;
		uiManagerff.setOldCullingMask();
        if (isSoundOn)
        {
            pauseSource.PlayOneShot(buttonClick, 1f);
        }
		Application.LoadLevel(1);

    }
    void Update()
    {

    }

	public void SettingOn()
	{
		settingPopUp.SetActive (true);
	}

	public void PlayAgain () {
		// The level just played starts again with its own customers, time and earning, and time
		// runs again after the pause.
		Time.timeScale = 1;
		// The level index is stored as text, and int.Parse throws a FormatException if the saved
		// text is not a number.
		LevelFF level = levelManagerFF.levels[int.Parse (PlayerPrefs.GetString("Restart"))].GetComponent<LevelFF> ();
		totalCustomerss = totalCustomers = level.totalCustomers;
		timeOfLevel = level.timeOfLevel;
		minimumEarning = level.minimumEarning;
		// The levelInfo order is customers, time, minimum earning, then 0.
		int[] levelInfo = { totalCustomerss, timeOfLevel, minimumEarning, 0 };

		levelManagerFF.levelSelectedLM (int.Parse(PlayerPrefs.GetString ("Restart")), levelInfo);
        transform.parent.gameObject.SetActive(false);
         // The target screen takes the stored level number minus one, so a stored 3 passes 2.
         levelManagerFF.onTargetScreen( totalCustomers, PlayerPrefs.GetInt("Level Number") - 1, PlayerPrefs.GetInt ("Level Earning"));

    }
}
