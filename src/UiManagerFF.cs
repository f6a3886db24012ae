/*
 * Routes calls between FFGameManager and the HUD components. HUD methods fetch CoinsFF, ClockFF,
 * ScoreFF or CustomersCountFF from a referenced GameObject with GetComponent on every call and
 * pass the arguments on unchanged. Events also flow back the other way: ClockFF reports time-up,
 * CoinsFF reads the customer counter, and CoinsFF's delayed updateThings ends in levelCompletedUM
 * and FFGameManager.levelCompleted. Each referenced object must hold its component, or the call
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiManagerFF : MonoBehaviour {
	public FFGameManager ffGameManager;
	public GameObject score;
	public GameObject coins;
	public GameObject timer;
	public GameObject customerCount;

    public GameObject upgradeMenu;
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// The array layout is the one CoinsFF.addCoins reads: total orders, orders completed, level
	/// coins.
	/// </summary>
	public void addCoinsUM(int[] coinsOfOrders)
	{
		coins.GetComponent<CoinsFF> ().addCoins (coinsOfOrders);
	}

    public void startTimeOfLevel(int levelTime)
    {
        timer.GetComponent<ClockFF>().startTimer(levelTime);
    }

    public void addScoreUM(int scoreOfOrder)
    {
        score.GetComponent<ScoreFF>().addScore(scoreOfOrder);
    }
    public void levelEndDueToTimeUpUM()
    {
        ffGameManager.levelEndDueToTimeUpGM();
    }

    public void setTotalCutomersUM(int totalCustomers)
    {
        customerCount.GetComponent<CustomersCountFF>().setTotalCustomers(totalCustomers);
    }

    public void upDateCustomerUM(int customerNumber)
    {
        customerCount.GetComponent<CustomersCountFF>().upDateCustomer(customerNumber);
    }

    public void setTotalCustomersCoinsUM(int totalCustomers)
    {

        coins.GetComponent<CoinsFF>().setTotalCustomers(totalCustomers);
    }
    public int getCustomerCounterUM()
    {
        return ffGameManager.getCustomerCounterGM();
    }

    public int getAchievedStars()
    {
        return coins.GetComponent<CoinsFF>().returnAchievedStars();
    }

    public void updateThingsUM()
    {
        
        coins.GetComponent<CoinsFF>().updateThings();
    }
    public void levelCompletedUM()
    {
        ffGameManager.levelCompleted();
    }

    public void stopTimeOfOrderUM()
    {
        timer.GetComponent<ClockFF>().stopTimeOfOrder();
    }

    public void increaseTimeOfOrderUM()
    {
        timer.GetComponent<ClockFF>().increaseTimeOfOrder();
    }

    /// <summary>
    /// Reading minutes through ClockFF.getMinutes also stops the countdown after its next tick.
    /// </summary>
    public int getTimeMinutes()
    {
        return timer.GetComponent<ClockFF>().getMinutes();
    }

    public int getTimeSeconds()
    {
        return  timer.GetComponent<ClockFF>().getSeconds();
        
    }
    /// <summary>
    /// Both culling mask calls only forward to FFGameManager; PauseScriptFF restores the old mask
    /// before loading a scene.
    /// </summary>
    public void setCullingMaskOutOfParticles()
    {
        ffGameManager.setCullingMaskOutOfParticles();
    }
    public void setOldCullingMask()
    {
        ffGameManager.setBAckCullingMask();
    }

    public void showCoinsUiM()
    {
        coins.GetComponent<CoinsFF>().showCoins();
    }

    public void updateCutomerIconUiM(int numberForAppearanceOfCutomers)
    {
        customerCount.GetComponent<CustomersCountFF>().updateCutomerIcon(numberForAppearanceOfCutomers);
    }

    public void clickOnAdButton()
    {
    }

    public void OpenUpgradeMenu()
    {
        upgradeMenu.SetActive(true);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
