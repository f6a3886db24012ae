/*
 * Applies the saved plate and grill upgrade tiers when the scene starts, marking plate and grill
 * components unlocked and hiding their lock buttons. It also opens the upgrade menu and plays one
 * of two transitions on the scroll container. Tiers come from PlayerPrefs, where a missing key
 * reads as 0.
 */
using UnityEngine;

public class LockManager : MonoBehaviour {
    #region Singleton Methods
    private static LockManager instance;

    /// <summary>
    /// Property for instance. You may access this using LockManager.Instance
    /// </summary>
    public static LockManager Instance
    {
        get
        {
            // Found on first access with FindObjectOfType. While no LockManager exists, this stays
            // null and the lookup repeats on every access.
            if (instance == null)
            {
                instance = FindObjectOfType<LockManager>();
            }
            return instance;
        }
    }
    #endregion

    public GameObject upgradeMenu;
    /// <summary>
    /// Used pairwise with platesLockButton by index. Tier 3 reads indices 0 to 3, so both arrays
    /// need at least four entries.
    /// </summary>
    public GameObject[] plates;
    /// <summary>
    /// Used pairwise with grillsLockButton in the same way, with the same four-entry need for tier
    /// 3.
    /// </summary>
    public GameObject[] grills;
    public GameObject[] platesLockButton;
    public GameObject[] grillsLockButton;
    public GameObject equimentMenu;
    public GameObject IngrdrntMenu;
    public GameObject containerForScroll;


    // Use this for initialization
    void Start () {
        // Tiers are read once here, so a later change to the saved tiers shows only when these
        // public methods run again.
        UpdradeItemController();
        GrillUpgraded();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ShowUpgradeMenu(string name)
    {
        upgradeMenu.SetActive(true);

        // Any name other than "Plate" or "Grill" shows only the upgrade menu and leaves the
        // sub-menus as they were.
        if (name == "Plate")
        {
            // TransitionMove components are indexed by their order on the object: the second plays
            // for plates and the first for grills, so reordering them on the container swaps the
            // targets.
            containerForScroll.GetComponents<TransitionMove>()[1].playForward();
            equimentMenu.SetActive(true);
            IngrdrntMenu.SetActive(false);
        }
        else if (name == "Grill")
        {
            containerForScroll.GetComponents<TransitionMove>()[0].playForward();
            equimentMenu.SetActive(true);
            IngrdrntMenu.SetActive(false);
        }
    }
    public void UpdradeItemController() {
        // Tiers are cumulative: 1 unlocks plate 0, 2 unlocks plates 0–1, and 3 unlocks plates 0–3,
        // four in one step. Any other value, including 0 for a missing key, changes nothing, so
        // slots keep their scene state.
        if (PlayerPrefs.GetInt("PlateUpgrade")== 1)
        {
            plates[0].GetComponent<PlatePlacementFF>().itemUnlock = true;
            platesLockButton[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlateUpgrade") == 2)
        {
            plates[0].GetComponent<PlatePlacementFF>().itemUnlock = true;
            plates[1].GetComponent<PlatePlacementFF>().itemUnlock = true;
            platesLockButton[0].SetActive(false);
            platesLockButton[1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("PlateUpgrade") == 3)
        {
            plates[0].GetComponent<PlatePlacementFF>().itemUnlock = true;
            plates[1].GetComponent<PlatePlacementFF>().itemUnlock = true;
            plates[2].GetComponent<PlatePlacementFF>().itemUnlock = true;
            plates[3].GetComponent<PlatePlacementFF>().itemUnlock = true;
            platesLockButton[0].SetActive(false);
            platesLockButton[1].SetActive(false);
            platesLockButton[2].SetActive(false);
            platesLockButton[3].SetActive(false);

        }
    }
    public void GrillUpgraded() {
        // Uses the same cumulative tiers as the plates, applied to the GrillFF components and the
        // grill lock buttons.
        if (PlayerPrefs.GetInt("GrillUpgrade") == 1)
        {
            grills[0].GetComponent<GrillFF>().itemUnlock = true;
            grillsLockButton[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("GrillUpgrade") == 2)
        {
            grills[0].GetComponent<GrillFF>().itemUnlock = true;
            grills[1].GetComponent<GrillFF>().itemUnlock = true;
            grillsLockButton[0].SetActive(false);
            grillsLockButton[1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("GrillUpgrade") == 3)
        {
            grills[0].GetComponent<GrillFF>().itemUnlock = true;
            grills[1].GetComponent<GrillFF>().itemUnlock = true;
            grills[2].GetComponent<GrillFF>().itemUnlock = true;
            grills[3].GetComponent<GrillFF>().itemUnlock = true;
            grillsLockButton[0].SetActive(false);
            grillsLockButton[1].SetActive(false);
            grillsLockButton[2].SetActive(false);
            grillsLockButton[3].SetActive(false);
        }
    }
}
