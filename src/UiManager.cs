/*
 * Relays calls between GameManager and the HUD pieces: score, coins, timer and customerCount each
 * hold a Score, Coins, Clock or CustomersCount component, fetched with GetComponent on every call.
 * Customer totals go to two places, setTotalCutomersUM for the counter text and
 * setTotalCustomersCoinsUM for the coin bar and star math, so both are needed per level.
 */
using UnityEngine;
using UnityEngine.UI;
public class UiManager : MonoBehaviour 
{
		public GameManager gameManager;

		public GameObject score;
		public GameObject coins;
		public GameObject timer;
		public GameObject customerCount;

		void Start () 
		{
		}

	public void addCoinsUM(int[] coinsOfOrders)
	{
		coins.GetComponent<Coins> ().addCoins(coinsOfOrders);
	}

	public void startTimeOfLevel(int levelTime)
	{
		timer.GetComponent<Clock> ().startTimer (levelTime);
	}

	public void addScoreUM(int scoreOfOrder)
	{
		score.GetComponent<Score>().addScore (scoreOfOrder);
	}

	public void levelEndDueToTimeUpUM()
	{
		gameManager.levelEndDueToTimeUpGM();
	}
	public void setTotalCutomersUM(int totalCustomers)
	{
		customerCount.GetComponent<CustomersCount> ().setTotalCustomers (totalCustomers);
	}

	public void upDateCustomerUM(int customerNumber)
	{
		customerCount.GetComponent<CustomersCount> ().upDateCustomer (customerNumber);
	}
	public void setTotalCustomersCoinsUM(int totalCustomers){
		coins.GetComponent<Coins> ().setTotalCustomers (totalCustomers);
	}
	/// <summary>
	/// Coins calls back through here to read the count from GameManager.
	/// </summary>
	public int getCustomerCounterUM()
	{
		return gameManager.getCustomerCounterGM();
	}
	public int getAchievedStars()
	{
		return	coins.GetComponent<Coins>().returnAchievedStars();
	}
	public void updateThingsUM()
	{
		// Level completion reaches GameManager only after the Coins coroutine's 2 s wait, through
		// levelCompletedUM.
		coins.GetComponent<Coins> ().updateThings();
	}
	public void levelCompletedUM()
	{
		gameManager.levelCompleted();
	}
	public void stopTimeOfOrderUM()
	{
		timer.GetComponent<Clock>().stopTimeOfOrder();
	}
	public void increaseTimeOfOrderUM()
	{
		timer.GetComponent<Clock>().increaseTimeOfOrder();
	}
	public int getTimeMinutes()
	{
		// Clock.getMinutes also sets stopTime, so this call halts the countdown.
		return timer.GetComponent<Clock> ().getMinutes ();
	}
	public int getTimeSeconds()
	{
		return timer.GetComponent<Clock> ().getSeconds ();
	}
	public void setCullingMaskOutOfParticles()
	{
		gameManager.setCullingMaskOutOfParticles ();
	}
	public void setOldCullingMask()
	{
		gameManager.setBAckCullingMask ();	
	}
	public void showCoinsUiM()
	{
		coins.GetComponent<Coins> ().showCoins();
	}
	public void updateCutomerIconUiM(int numberForAppearanceOfCutomers)
	{
		
		customerCount.GetComponent<CustomersCount> ().updateCutomerIcon(numberForAppearanceOfCutomers);
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
