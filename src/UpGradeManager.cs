/*
 * Runs an upgrade shop panel with three tabs: equipment, ingredients and in-app purchases. Each of
 * the eight items has a saved level from 0 to 3 in PlayerPrefs, and the shared coin total is
 * stored under Constants.totalCoinsFF. When a buy button is pressed, EquipmentUpgradeItems or
 * IngredientUpgradeItems checks the saved level and the coins, then charges the price for that
 * level. It writes the new level, updates the price label, the coin display and the level dots,
 * and hides the button at level 3. Each time the panel is enabled, Start rebuilds the same labels,
 * dots and buttons from the saved levels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every panel reference, price array and dot array is assigned in the Inspector. No method here
/// checks any of them for null or length.
/// </summary>
public class UpGradeManager : MonoBehaviour
{
    /// <summary>
    /// These three panels work as tabs, and Start and MenuClick keep exactly one of them active.
    /// Equipment is the tab shown whenever the panel opens.
    /// </summary>
    public GameObject equipmentMenu;
    public GameObject ingredientMenu;
    public GameObject inAppMenu;

    /// <summary>
    /// Each ingredient price label shows the cost of that item's next level. The label is cleared
    /// at level 3. At level 0 it keeps whatever text was set in the scene, because no method here
    /// writes it for level 0.
    /// </summary>
    public Text burgerPrice;
    public Text hotDogPrice;
    public Text juicePrice;
    public Text friesPrice;

    /// <summary>
    /// These are the equipment price labels, handled the same way as the ingredient labels:
    /// next-level cost, empty at level 3, untouched at level 0.
    /// </summary>
    public Text grillPrice;
    public Text juiceMachinePRice;
    public Text platePrice;
    public Text friesMachinePrice;
    //ingredientsUpgradePrizee
    public int[] burgerUpdatePrices;
    /// <summary>
    /// Price arrays are indexed by the item's current saved level. Index 0 is the cost of reaching
    /// level 1, index 1 the cost of level 2 and index 2 the cost of level 3. Each array needs at
    /// least three entries, or a purchase or start-up refresh throws IndexOutOfRangeException.
    /// </summary>
    public int[] hotDogUpdatePrices;
    public int[] juiceUpdatePrices;
    public int[] firesUpdatePrices;

    //equipment upgrade prices
    public int[] grillUpdatePrices;
    /// <summary>
    /// The equipment price arrays follow the same rule: indexed by current level, three entries at
    /// least. Their elements are read both when buying and in EquipmentStartUpGradeController.
    /// </summary>
    public int[] juiceMachineUpdatePrices;
    public int[] platePrices;
    public int[] friesMachinePrices;

    /// <summary>
    /// The buy button for each ingredient is deactivated once that item reaches level 3. It is
    /// never reactivated here, since saved levels only rise.
    /// </summary>
    public GameObject burgerUpgradeButton;
    public GameObject hotDogUpgradeButton;
    public GameObject juiceUpgradeButton;
    public GameObject firesUpgradeButton;

    /// <summary>
    /// The equipment buy buttons follow the same rule. The fries machine branches deactivate
    /// friesUpgradeButton, while the "Fries" ingredient branches use firesUpgradeButton.
    /// </summary>
    public GameObject grillUpgradeButton;
    public GameObject juiceMachineUpgradeButton;
    public GameObject plateUpgradeButton;
    public GameObject friesUpgradeButton;


   /// <summary>
   /// This popup is shown by the final else of every purchase case, meaning the saved level is not
   /// 0, 1 or 2, or the coins are below the price for that level. Start and OkButton deactivate it.
   /// </summary>
   public  GameObject enoughCoins;

    //Upgrade Dots Burger Hotdog Juice Fires

    public Image[] burgerUpgradeDots;
    /// <summary>
    /// Each dot array holds one image per upgrade level. Dots 0 to level-1 get greenDotSprite, so
    /// it needs at least three entries. The sprite for an unbought level is whatever the scene
    /// assigns.
    /// </summary>
    public Image[] hotDogUpgradeDots;
    public Image[] juiceUpgradeDots;
    public Image[] friesUpgradeDots;

    //   equipment 


    public Image[] grillUpgradeDOts;
    /// <summary>
    /// The equipment dot arrays have the same layout: index i turns green once the item's level
    /// exceeds i.
    /// </summary>
    public Image[] juiceMachineUpgradeDots;
    public Image[] plateUpgradeDots;
    public Image[] friesMachineUpgradeDots;

    /// <summary>
    /// This is the sprite that marks a bought level. No code here switches a dot back to another
    /// sprite.
    /// </summary>
    public Sprite greenDotSprite;

    /// <summary>
    /// This popup is opened by ShowInAppPopUp and closed by CloseInAppPopUp. It is separate from
    /// the in-app tab that MenuClick shows.
    /// </summary>
    public GameObject inaapPopup;

    /// <summary>
    /// CloseUpgradeMenun compares this against "Main" to decide whether to notify LockManager on
    /// close.
    /// </summary>
    public string scenename;

   
    /// <summary>
    /// Unity calls OnEnable before the first Start, so on the first activation this reset runs
    /// twice. Later re-activations get it only through this call, because Unity runs Start once per
    /// object.
    /// </summary>
    private void OnEnable()
    {
        // Each opening starts as Start does.
        Start();
    }
    /// <summary>
    /// This is passed as the callback to AdsManager.ShowRewardedVideo. It adds 50 coins each time
    /// it is invoked.
    /// </summary>
    private void RewardAfterVideo()
    {
        // It reads the total and writes the total plus 50. For example, 120 saved coins become
        // 170. A missing key reads as 0, giving 50.
        PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) + 50);
        // The coin counter is the Text on the first child of the first child of CoinsFF.Instance.
        // Every coin change in this class refreshes that same label right after writing
        // PlayerPrefs.
        CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
    }
    /// <summary>
    /// Start opens the equipment tab, redraws every item from its saved level and hides the coins
    /// popup. The refresh methods only set green dots, texts and hidden buttons; they do not undo
    /// earlier state.
    /// </summary>
    void Start()
    {
        equipmentMenu.SetActive(true);
        ingredientMenu.SetActive(false);
        inAppMenu.SetActive(false);

        // The two refresh calls touch disjoint fields, so their order does not matter. Both must
        // run before the player can buy, or the labels could show a lower level's price.
        EquipmentStartUpGradeController();
        IngredientStartUpGradeController();

        enoughCoins.SetActive(false);
            
    }
    /// <summary>
    /// Buttons pass "E", "I" or "S", and matching is exact and case-sensitive. Any other string
    /// leaves the active tab unchanged.
    /// </summary>
    public void MenuClick(string menuName)
    {
        if (menuName == "E")
        {
            equipmentMenu.SetActive(true);
            ingredientMenu.SetActive(false);
            inAppMenu.SetActive(false);
        }
        else if (menuName == "I")
        {
            equipmentMenu.SetActive(false);
            ingredientMenu.SetActive(true);
            inAppMenu.SetActive(false);
        }
        else if (menuName == "S")
        {
            equipmentMenu.SetActive(false);
            ingredientMenu.SetActive(false);
            inAppMenu.SetActive(true);
        }
    }
    /// <summary>
    /// Buttons pass "Grill", "Juice Machine", "Plate" or "Fires Machine". Any other string matches
    /// no case and does nothing, not even the coins popup. Each case buys at most one level per
    /// click, because the level checks form an else-if chain.
    /// </summary>
    public void EquipmentUpgradeItems(string itemName)
    {
        switch (itemName)
        {
                
                
            case "Grill":
                // For example, take grillUpdatePrices {100, 250, 500} with 300 coins at level 0.
                // This branch passes, the level becomes 1, coins drop to 200 and the label shows
                // 250. A second click fails here and in the level-1 branch (200 < 250), so the
                // else shows the popup.
                if(PlayerPrefs.GetInt("GrillUpgrade") == 0 && 
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[0])
                {
                    // The level is written before the coins are charged. The two writes are
                    // separate PlayerPrefs calls, with no rollback if the second one fails.
                    PlayerPrefs.SetInt("GrillUpgrade", 1);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[0]);

                    // The label now shows the price of the next step, index 1, because the level
                    // has just become 1.
                    grillPrice.text = grillUpdatePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    // Only dot 0 is set here. Dots for higher levels stay as they were until
                    // bought.
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("GrillUpgrade") == 1 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >=grillUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 2);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[1]);

                    grillPrice.text = grillUpdatePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    // Dot 0 is set again alongside dot 1, so the display is correct even if the
                    // earlier dot was never drawn.
                    grillUpgradeDOts[0].sprite = greenDotSprite;
                    grillUpgradeDOts[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("GrillUpgrade") == 2 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= grillUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("GrillUpgrade", 3);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - grillUpdatePrices[2]);

                    // At level 3 there is no further price, so the label is emptied rather than
                    // reading a fourth array element.
                    grillPrice.text = string.Empty;

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    // Hiding the button stops further clicks for this item. If the method is
                    // called anyway at level 3, every level check fails and the else shows
                    // enoughCoins.
                    grillUpgradeButton.SetActive(false);

                    grillUpgradeDOts[0].sprite = greenDotSprite;
                    grillUpgradeDOts[1].sprite = greenDotSprite;
                    grillUpgradeDOts[2].sprite = greenDotSprite;
                }
                else
                {
                    // This is reached both when coins are short and when the level is outside 0 to
                    // 2. The popup text cannot tell the two apart.
                    enoughCoins.SetActive(true);
                }
                break;



            // The saved key here is "JuiceMahineUpgrade", spelled as it stands.
            // EquipmentStartUpGradeController reads the same string, and any change must be made
            // in both places or saved levels stop being read.
            case "Juice Machine":
                if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 0 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 1);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[0]);

                    // After the first juice machine purchase, index 1 becomes the displayed next
                    // price.
                    juiceMachinePRice.text = juiceMachineUpdatePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 1 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 2);


                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[1]);

                    juiceMachinePRice.text = juiceMachineUpdatePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[1].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 2 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceMachineUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("JuiceMahineUpgrade", 3);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceMachineUpdatePrices[2]);

                     // The label is emptied at maximum level, and the button is hidden a few lines
                     // below.
                     juiceMachinePRice.text = string.Empty;

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    juiceMachineUpgradeButton.SetActive(false);

                    juiceMachineUpgradeDots[0].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[1].sprite = greenDotSprite;
                    juiceMachineUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;




            // Plate uses platePrices, plateUpgradeDots and plateUpgradeButton under key
            // "PlateUpgrade". Its three levels follow the same flow as the grill.
            case "Plate":
                if (PlayerPrefs.GetInt("PlateUpgrade") == 0 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[0])
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 1);


                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[0]);

                    platePrice.text = platePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    plateUpgradeDots[0].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("PlateUpgrade") == 1 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[1])
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 2);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[1]);

                    platePrice.text = platePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    plateUpgradeDots[0].sprite = greenDotSprite;
                    plateUpgradeDots[1].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("PlateUpgrade") == 2 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= platePrices[2])
                {
                    PlayerPrefs.SetInt("PlateUpgrade", 3);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - platePrices[2]);

                     platePrice.text = string.Empty;
                    // In this branch the button is hidden before the coin display refreshes. The
                    // order has no effect on the result.
                    plateUpgradeButton.SetActive(false);

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    plateUpgradeDots[0].sprite = greenDotSprite;
                    plateUpgradeDots[1].sprite = greenDotSprite;
                    plateUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }

                break;




            // The button must send "Fires Machine" exactly to reach this case. The level itself is
            // stored under "FriesMachineUpgrade", which is the key the start-up refresh reads.
            case "Fires Machine":
                if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 0 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[0])
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 1);
                     

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[0]);

                    friesMachinePrice.text = friesMachinePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 1 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[1])
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 2);
                     

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[1]);

                    friesMachinePrice.text = friesMachinePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                    friesMachineUpgradeDots[1].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("FriesMachineUpgrade") == 2 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= friesMachinePrices[2])
                {
                    PlayerPrefs.SetInt("FriesMachineUpgrade", 3);
                    

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - friesMachinePrices[2]);

                    friesMachinePrice.text = string.Empty;
                    // This hides friesUpgradeButton, the same field that
                    // EquipmentStartUpGradeController hides for a saved level of 3.
                    friesUpgradeButton.SetActive(false);

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    friesMachineUpgradeDots[0].sprite = greenDotSprite;
                    friesMachineUpgradeDots[1].sprite = greenDotSprite;
                    friesMachineUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }

                break;
        }
    }

    /// <summary>
    /// Buttons pass "Burger", "HotDog", "Juice" or "Fries". Every case follows the equipment
    /// pattern: check level and coins, charge the price at index level, save level+1, and update
    /// the label, coins, dots and button. An unmatched string does nothing.
    /// </summary>
    public void IngredientUpgradeItems(string itemName)
    {


        switch (itemName)
        {

            case "Burger":
                // For example, take burgerUpdatePrices {50, 80, 120} with 60 coins. Level 0 passes
                // (60 >= 50) and leaves 10 coins, with the label at 80. The next click falls
                // through to the popup.
                if (PlayerPrefs.GetInt("BurgerUpgrade") == 0  && 
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 1);
                   

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[0]);

                    burgerPrice.text = burgerUpdatePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    burgerUpgradeDots[0].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("BurgerUpgrade") == 1 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 2);
                     

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[1]);

                    burgerPrice.text = burgerUpdatePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    burgerUpgradeDots[0].sprite = greenDotSprite;
                    burgerUpgradeDots[1].sprite = greenDotSprite;
                }
                else if(PlayerPrefs.GetInt("BurgerUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= burgerUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("BurgerUpgrade", 3);


                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - burgerUpdatePrices[2]);

                    // At level 3 the burger label is emptied, and the button is hidden two steps
                    // below.
                    burgerPrice.text = string.Empty;

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    burgerUpgradeButton.SetActive(false);


                    burgerUpgradeDots[0].sprite = greenDotSprite;
                    burgerUpgradeDots[1].sprite = greenDotSprite;
                    burgerUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }


                break;



            // HotDog uses key "HotDogUpgrade", hotDogUpdatePrices, hotDogUpgradeDots and
            // hotDogUpgradeButton.
            case "HotDog":
                if (PlayerPrefs.GetInt("HotDogUpgrade") == 0 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 1);
                    

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[0]);

                    hotDogPrice.text = hotDogUpdatePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("HotDogUpgrade") == 1 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 2);
                   

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[1]);

                    hotDogPrice.text = hotDogUpdatePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                    hotDogUpgradeDots[1].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("HotDogUpgrade") == 2 &&
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= hotDogUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("HotDogUpgrade", 3);
                     

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - hotDogUpdatePrices[2]);

                    hotDogPrice.text = string.Empty;

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    hotDogUpgradeButton.SetActive(false);


                    hotDogUpgradeDots[0].sprite = greenDotSprite;
                    hotDogUpgradeDots[1].sprite = greenDotSprite;
                    hotDogUpgradeDots[2].sprite = greenDotSprite;
                }
                
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;




            // Juice uses key "JuiceUpgrade", which is separate from the juice machine's key, so
            // the two levels advance independently.
            case "Juice":
                if (PlayerPrefs.GetInt("JuiceUpgrade") == 0 && 
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 1);
                    

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[0]);

                    juicePrice.text = juiceUpdatePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    juiceUpgradeDots[0].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("JuiceUpgrade") == 1 && 
                    PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 2);
                    

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[1]);

                    juicePrice.text = juiceUpdatePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    juiceUpgradeDots[0].sprite = greenDotSprite;
                    juiceUpgradeDots[1].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("JuiceUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= juiceUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("JuiceUpgrade", 3);


                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - juiceUpdatePrices[2]);

                    juicePrice.text = string.Empty;

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    juiceUpgradeButton.SetActive(false);


                    juiceUpgradeDots[0].sprite = greenDotSprite;
                    juiceUpgradeDots[1].sprite = greenDotSprite;
                    juiceUpgradeDots[2].sprite = greenDotSprite;
                }
                
                    else
                {
                    enoughCoins.SetActive(true);
                }
                break;




            // Fries uses key "FriesUpgrade", firesUpdatePrices, friesUpgradeDots and
            // firesUpgradeButton. It is independent of the fries machine level.
            case "Fries":
                if (PlayerPrefs.GetInt("FriesUpgrade") == 0 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[0])
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 1);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[0]);

                    friesPrice.text = firesUpdatePrices[1].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    friesUpgradeDots[0].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("FriesUpgrade") == 1 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[1])
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 2);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[1]);

                    friesPrice.text = firesUpdatePrices[2].ToString();

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();

                    friesUpgradeDots[0].sprite = greenDotSprite;
                    friesUpgradeDots[1].sprite = greenDotSprite;
                }
                else if (PlayerPrefs.GetInt("FriesUpgrade") == 2 && PlayerPrefs.GetInt(Constants.totalCoinsFF) >= firesUpdatePrices[2])
                {
                    PlayerPrefs.SetInt("FriesUpgrade", 3);

                    PlayerPrefs.SetInt(Constants.totalCoinsFF, PlayerPrefs.GetInt(Constants.totalCoinsFF) - firesUpdatePrices[2]);

                    friesPrice.text = string.Empty;

                    CoinsFF.Instance.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(Constants.totalCoinsFF).ToString();
                    firesUpgradeButton.SetActive(false);


                    friesUpgradeDots[0].sprite = greenDotSprite;
                    friesUpgradeDots[1].sprite = greenDotSprite;
                    friesUpgradeDots[2].sprite = greenDotSprite;
                }
                else
                {
                    enoughCoins.SetActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// This redraws the four equipment items from their saved levels with separate if chains, one
    /// per item. Level 0, or any value other than 1 to 3, leaves that item's label, dots and button
    /// as they are. Start calls it, and so does OnEnable through Start.
    /// </summary>
    void EquipmentStartUpGradeController()
    {
        // A missing key reads as 0, so an item that has never been bought skips all three
        // branches.
        if(PlayerPrefs.GetInt("GrillUpgrade") == 1)
        {
            grillPrice.text = grillUpdatePrices[1].ToString();

            grillUpgradeDOts[0].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("GrillUpgrade") == 2)
        {
            grillPrice.text = grillUpdatePrices[2].ToString();

            grillUpgradeDOts[0].sprite = greenDotSprite;
            grillUpgradeDOts[1].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("GrillUpgrade") == 3)
        {
            // Level 3 shows no price, hides the button and marks all three dots. This matches the
            // final purchase branch.
            grillPrice.text = string.Empty;
            grillUpgradeButton.SetActive(false);
            grillUpgradeDOts[0].sprite = greenDotSprite;
            grillUpgradeDOts[1].sprite = greenDotSprite;
            grillUpgradeDOts[2].sprite = greenDotSprite;
        }

        // The key spelling must match the one written in the "Juice Machine" purchase case.
        if (PlayerPrefs.GetInt("JuiceMahineUpgrade") == 1)
        {
            juiceMachinePRice.text = juiceMachineUpdatePrices[1].ToString();

            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
        }else if(PlayerPrefs.GetInt("JuiceMahineUpgrade") == 2)
        {
            juiceMachinePRice.text = juiceMachineUpdatePrices[2].ToString();

            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
            juiceMachineUpgradeDots[1].sprite = greenDotSprite;
        }
        else if( PlayerPrefs.GetInt("JuiceMahineUpgrade") == 3)
        {
            juiceMachinePRice.text = string.Empty;
            juiceMachineUpgradeButton.SetActive(false);
            juiceMachineUpgradeDots[0].sprite = greenDotSprite;
            juiceMachineUpgradeDots[1].sprite = greenDotSprite;
            juiceMachineUpgradeDots[2].sprite = greenDotSprite;
        }


        if(PlayerPrefs.GetInt("PlateUpgrade") == 1)
        {
            platePrice.text = platePrices[1].ToString();
            plateUpgradeDots[0].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("PlateUpgrade")==2)
        {
            platePrice.text = platePrices[2].ToString();

            plateUpgradeDots[0].sprite = greenDotSprite;
            plateUpgradeDots[1].sprite = greenDotSprite;
        }
        else if( PlayerPrefs.GetInt("PlateUpgrade")==3)
        {
            platePrice.text = string.Empty;
            plateUpgradeButton.SetActive(false);
            plateUpgradeDots[0].sprite = greenDotSprite;
            plateUpgradeDots[1].sprite = greenDotSprite;
            plateUpgradeDots[2].sprite = greenDotSprite;
        }

        // The fries machine refresh hides friesUpgradeButton at level 3, the same field its
        // purchase case hides.
        if(PlayerPrefs.GetInt("FriesMachineUpgrade") == 1)
        {
            friesMachinePrice.text = friesMachinePrices[1].ToString();
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("FriesMachineUpgrade") == 2)
        {
            friesMachinePrice.text = friesMachinePrices[2].ToString();
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
            friesMachineUpgradeDots[1].sprite = greenDotSprite;

        }
        else if( PlayerPrefs.GetInt("FriesMachineUpgrade") == 3)
        {
            friesMachinePrice.text = string.Empty;
            friesUpgradeButton.SetActive(false);
            friesMachineUpgradeDots[0].sprite = greenDotSprite;
            friesMachineUpgradeDots[1].sprite = greenDotSprite;
            friesMachineUpgradeDots[2].sprite = greenDotSprite;
        }
    }

    /// <summary>
    /// This does the same redraw for the four ingredients. Each if chain maps level 1 or 2 to price
    /// index 1 or 2 and that many green dots. Level 3 clears the label and hides the button.
    /// </summary>
    void IngredientStartUpGradeController()
    {
        // For example, a saved "BurgerUpgrade" of 2 shows burgerUpdatePrices[2] and greens dots 0
        // and 1. Dot 2 keeps its scene sprite.
        if(PlayerPrefs.GetInt("BurgerUpgrade") == 1)
        {
            burgerPrice.text = burgerUpdatePrices[1].ToString();
            burgerUpgradeDots[0].sprite = greenDotSprite;
        }else if(PlayerPrefs.GetInt("BurgerUpgrade") == 2)
        {
            burgerPrice.text = burgerUpdatePrices[2].ToString();

            burgerUpgradeDots[0].sprite = greenDotSprite;
            burgerUpgradeDots[1].sprite = greenDotSprite;
        }
        else if( PlayerPrefs.GetInt("BurgerUpgrade") == 3)
        {
            burgerPrice.text = string.Empty;
            burgerUpgradeDots[0].sprite = greenDotSprite;
            burgerUpgradeDots[1].sprite = greenDotSprite;
            burgerUpgradeDots[2].sprite = greenDotSprite;
            burgerUpgradeButton.SetActive(false);
        }

        //Hotdog

        if(PlayerPrefs.GetInt("HotDogUpgrade") == 1)
        {
            hotDogPrice.text = hotDogUpdatePrices[1].ToString();

            hotDogUpgradeDots[0].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("HotDogUpgrade") == 2)
        {
            hotDogPrice.text = hotDogUpdatePrices[2].ToString();

            hotDogUpgradeDots[0].sprite = greenDotSprite;
            hotDogUpgradeDots[1].sprite = greenDotSprite;
        }
        else if( PlayerPrefs.GetInt("HotDogUpgrade") == 3)
        {
            hotDogPrice.text = string.Empty;

            hotDogUpgradeButton.SetActive(false);

            hotDogUpgradeDots[0].sprite = greenDotSprite;
            hotDogUpgradeDots[1].sprite = greenDotSprite;
            hotDogUpgradeDots[2].sprite = greenDotSprite;
        }


        //JUice

        if(PlayerPrefs.GetInt("JuiceUpgrade") == 1)
        {
            juicePrice.text = juiceUpdatePrices[1].ToString();

            juiceUpgradeDots[0].sprite = greenDotSprite;
        }else if(PlayerPrefs.GetInt("JuiceUpgrade") == 2)
        {
            juicePrice.text = juiceUpdatePrices[2].ToString();
            juiceUpgradeDots[0].sprite = greenDotSprite;
            juiceUpgradeDots[1].sprite = greenDotSprite;
        }
        else if( PlayerPrefs.GetInt("JuiceUpgrade") == 3)
        {
            juicePrice.text = string.Empty;
            juiceUpgradeButton.SetActive(false);
            juiceUpgradeDots[0].sprite = greenDotSprite;
            juiceUpgradeDots[1].sprite = greenDotSprite;
            juiceUpgradeDots[2].sprite = greenDotSprite;
        }


        //fries

        if(PlayerPrefs.GetInt("FriesUpgrade") == 1)
        {
            // The fries ingredient label reads from firesUpdatePrices, the same array its purchase
            // case charges from.
            friesPrice.text = firesUpdatePrices[1].ToString();

            friesUpgradeDots[0].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("FriesUpgrade") == 2)
        {
            friesPrice.text = firesUpdatePrices[2].ToString();
            friesUpgradeDots[0].sprite = greenDotSprite;
            friesUpgradeDots[1].sprite = greenDotSprite;
        }
        else if(PlayerPrefs.GetInt("FriesUpgrade") == 3)
        {
            friesPrice.text = string.Empty;
            firesUpgradeButton.SetActive(false);
            friesUpgradeDots[0].sprite = greenDotSprite;
            friesUpgradeDots[1].sprite = greenDotSprite;
            friesUpgradeDots[2].sprite = greenDotSprite;
        }
    }
    /// <summary>
    /// Closing deactivates this panel first; OnEnable resets it the next time it opens. Outside the
    /// scene named "Main", the close also calls the two LockManager methods shown, so that object
    /// must exist there.
    /// </summary>
    public void CloseUpgradeMenun()
    {
        gameObject.SetActive(false);
        // The comparison is exact. An empty or unset scenename is not "Main", so the LockManager
        // calls run.
        if(scenename != "Main" )
        {
            LockManager.Instance.UpdradeItemController();
            LockManager.Instance.GrillUpgraded();
        }
    }
    /// <summary>
    /// This closes the popup that the failed-purchase branches open.
    /// </summary>
    public void OkButton()
    {
        enoughCoins.SetActive(false);
    }
    /// <summary>
    /// The reward runs only when AdsManager invokes the callback. This method adds no coins itself.
    /// </summary>
    public void WatchVideoToEarnFiftyCoins()
    {
        AdsManager.ShowRewardedVideo(RewardAfterVideo);
    }

    /// <summary>
    /// Buying coins is handed entirely to InAppPurchases.Instance. No coin or label change happens
    /// here.
    /// </summary>
    public void PurchaseThousandCoins()
    {
        InAppPurchases.Instance.PurchaseThousandCoins();
    }
    /// <summary>
    /// This forwards the remove-ads purchase to InAppPurchases.Instance.
    /// </summary>
    public void PurchaseRemoveAd()
    {
        InAppPurchases.Instance.purchaseRemoveAds();
    }

    /// <summary>
    /// This forwards restore to InAppPurchases.Instance. Nothing here redraws the panel afterwards.
    /// </summary>
    public void Restore()
    {
        InAppPurchases.Instance.RestorePurchases();
    }
    /// <summary>
    /// An ad is requested only while "RemoveAds" reads 0, which includes a missing key. The popup
    /// opens in either case.
    /// </summary>
    public void ShowInAppPopUp()
    {
        if(PlayerPrefs.GetInt("RemoveAds")== 0)
        {
            AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
            // This writes to the Unity console through MonoBehaviour.print.
            print("Admob Called");
        }
        inaapPopup.SetActive(true);
    }
    /// <summary>
    /// This only hides the popup; the active tab is left unchanged.
    /// </summary>
    public void CloseInAppPopUp()
    {
       inaapPopup.SetActive(false);
    }
   
}
