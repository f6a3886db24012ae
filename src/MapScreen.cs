/*
 * Marks zone buttons as completed from the saved level and opens one of three zone panels under a
 * shared parent. Zones 1 and 2 are gated behind saved progress with a popup, and closing hides
 * whichever zone index was last recorded. On start it consumes one-shot PlayerPrefs flags that
 * either reopen the zone holding the current level or close the map.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapScreen : MonoBehaviour {


    #region Singleton Methods

    private static MapScreen instance;

    /// <summary>
    /// Property for instance. You may access this using MapScreen.Instance
    /// </summary>
    public static MapScreen Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<MapScreen>();

           
            return instance;
        }
    }
    #endregion
    /// <summary>
    /// Indexed by zone. Only entries 1 and 2 are ever changed, and only to levelCompleteSprite.
    /// </summary>
    public Image[] levelButon;
    public Sprite levelCompleteSprite;
    public GameObject[] worlds;
    public GameObject worldsParent;
    /// <summary>
    /// Index into worlds of the zone that OnCLoseButtonClicked hides, so it must stay within the
    /// bounds of worlds.
    /// </summary>
    public int levelNumberPublic;
    public FFGameManager ffGameManager;
    public GameObject oopsPopUp;
    public Text textInPopUp;
    // Use this for initialization
    void Start () {
        WorldOpenChecker();
        // The saved level picks the zone: up to 14 is zone 0, 15 to 29 is zone 1, above 29 is zone
        // 2, so level 20 reopens worlds[1]. Each branch clears the flag so it acts once. This
        // first branch leaves levelNumberPublic at its current value.
        if (PlayerPrefs.GetInt("CameFromLevelComplete") == 1 && PlayerPrefs.GetInt(Constants.currentLevelFF) <= 14)
        {
            worlds[0].SetActive(true);
            worldsParent.SetActive(true);
            PlayerPrefs.SetInt("CameFromLevelComplete", 0);

        }
        else if (PlayerPrefs.GetInt("CameFromLevelComplete") == 1 && PlayerPrefs.GetInt(Constants.currentLevelFF) <= 29)
        {
            worlds[1].SetActive(true);
            worldsParent.SetActive(true);
            // Remembered so that closing hides this zone's levels.
            levelNumberPublic = 1;
            PlayerPrefs.SetInt("CameFromLevelComplete", 0);
        }
        else if (PlayerPrefs.GetInt("CameFromLevelComplete") == 1 && PlayerPrefs.GetInt(Constants.currentLevelFF) > 29)
        {
            worlds[2].SetActive(true);
            worldsParent.SetActive(true);
            levelNumberPublic = 2;
            PlayerPrefs.SetInt("CameFromLevelComplete", 0);
        }
        // This runs after the level-complete branch, so if both flags are 1 the zone is opened and
        // then closed at once.
        if (PlayerPrefs.GetInt("CameFromMainMenu") == 1) {
            PlayerPrefs.SetInt("CameFromMainMenu", 0);
            OnCLoseButtonClicked();
        }
                
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void ClickOnLevel(int levelNumber) {
        // Recorded before the gate check, so a refused zone still becomes the one a later close
        // hides.
        levelNumberPublic = levelNumber;
        switch (levelNumber){
            case 0:
            worlds[levelNumber].SetActive(true);
            worldsParent.SetActive(true);
            break;
            case 1:
                // Zone 1 needs a saved level above 14 and zone 2 above 29. At level 20 zone 1
                // opens and zone 2 shows the popup. Numbers outside 0–2 open nothing.
                if (PlayerPrefs.GetInt(Constants.currentLevelFF) > 14)
                {
                    worlds[levelNumber].SetActive(true);
                    worldsParent.SetActive(true);
                }
                else {
                    oopsPopUp.SetActive(true);
                    textInPopUp.text = "Please complete Fast food Zone !!";
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt(Constants.currentLevelFF) > 29)
                {
                    worlds[levelNumber].SetActive(true);
                    worldsParent.SetActive(true);
                }
                else {
                    oopsPopUp.SetActive(true);
                    textInPopUp.text = "Please complete Cafe Zone !!";
                }
                break;
        }
    }
    public void OnCLoseButtonClicked() {
        // Hides the recorded zone panel as well, so reactivating the parent later does not show it
        // again.
        worlds[levelNumberPublic].SetActive(false);
        worldsParent.SetActive(false);
    }
    void WorldOpenChecker()
    {
        // These are separate checks, not else-if, so level 30 marks both buttons.
        if (PlayerPrefs.GetInt(Constants.currentLevelFF) > 14)
        {
            levelButon[1].sprite = levelCompleteSprite;
        }
        if (PlayerPrefs.GetInt(Constants.currentLevelFF) > 29)
        {
            levelButon[2].sprite = levelCompleteSprite;
        }
    }
    public void OKButtonPressed() {
        oopsPopUp.SetActive(false);
    }
}
