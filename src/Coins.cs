/*
 * Keeps the saved coin total, the coin bar and the star rating for a level. addCoins turns an
 * order's cut counts into coins, grows the bar, rates stars from the UiManager's customer count,
 * then adds the coins to the total in PlayerPrefs and redraws it. setTotalCustomers must run
 * first, since the bar and star math divide by that total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour 
{
	private static Coins instance;
	public UiManager uiManager;
	public int totalcoins;
	public float levelTotalCustomers;
	public float percentageOfBar;
	public int customerCount;
	public Sprite star;
	public int numberOfStarsAchieved;
	public AudioClip addCoinsSound;
	public AudioSource addCoinsSource;
	public bool isSoundOn;

	public static Coins Instance
	{
		get
		{
			if(instance == null)
			{
				
				// Found on first use and cached; FindObjectOfType gives null if no Coins exists in
				// the scene.
				instance = GameObject.FindObjectOfType<Coins>();
			}
			return instance;
		}
	}
	// Use this for initialization
	void Start () 
	{
		totalcoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
		this.gameObject.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();
		int soundWasOn = PlayerPrefs.GetInt(Constants.soundSource, 1);

		if(soundWasOn == 1)
		{
			isSoundOn = true;
		}
		else
		{
			isSoundOn = false;
		}
	}

	//adding coins
	public void addCoins(int[] information)
	{
		//calculating coins
		float correctCuts = information[0];
		float wrongCuts = information[1];
		int orderCoins = information [2];

		int lessOrderCoins = orderCoins / 2;
		int coinsThatWillBeAdded = 0;
		// These are float divisions. With correctCuts 0, any wrong cuts give Infinity, so half the
		// coins are paid; 0/0 gives NaN, so the full coins are paid.
		float percentageOfWrongCuts = (wrongCuts/correctCuts)*100;
		// At 50% or more wrong cuts only half is paid, rounded down: 4 correct and 2 wrong cuts
		// with 15 order coins pays 7.
		if(percentageOfWrongCuts >= 50)
		{
			coinsThatWillBeAdded = lessOrderCoins;
		}
		else
		{
			coinsThatWillBeAdded = orderCoins;
		}
		if(isSoundOn)
		{
			addCoinsSource.PlayOneShot(addCoinsSound,1);
		}
		barFillCalculation(coinsThatWillBeAdded);
		customerCount = uiManager.getCustomerCounterUM();
		calculateStars(customerCount);
		// The total is re-read so coins changed elsewhere in PlayerPrefs, such as those taken for
		// trashed items, are kept.
		totalcoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);

		totalcoins = totalcoins + coinsThatWillBeAdded;
		PlayerPrefs.SetInt(Constants.totalCoins, totalcoins);

		showCoins();

	}
	public void setTotalCustomers(int totalCustomers)
	{
		levelTotalCustomers = totalCustomers;
	}
	public void calculateStars(int customerCounter){

		// With 5 customers the half is 2: a count of 2 gives one star, 3 gives two and 5 gives
		// three. Sprites are never reset here, so stars drawn by earlier calls stay.
		int halfOfCustomers = (int)(levelTotalCustomers / 2);
		if (customerCounter <= halfOfCustomers) {

			this.transform.GetChild (0).GetChild (1).GetComponent<Image> ().sprite = star;
			numberOfStarsAchieved = 1;

		}
		if (customerCounter > halfOfCustomers) {

			this.transform.GetChild (0).GetChild (2).GetComponent<Image> ().sprite = star;
			numberOfStarsAchieved = 2;
		}
		if (customerCounter == levelTotalCustomers) {
			this.transform.GetChild (0).GetChild (3).GetComponent<Image> ().sprite = star;
			numberOfStarsAchieved = 3;
		}

	}
	public int returnAchievedStars(){
		return numberOfStarsAchieved;
	}
	public void barFillCalculation(int coins)
	{
		// Each order adds coins/10 of a full bar split over the customers: 10 coins with 5
		// customers adds 0.2.
		float coinsPerCustomer = coins / 10f;
		float fillPerCustomer = coinsPerCustomer / levelTotalCustomers;
		percentageOfBar = percentageOfBar + fillPerCustomer;
		this.transform.GetChild(0).GetComponent<Image>().fillAmount = percentageOfBar;
	}
	public void showCoins()
	{
		totalcoins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
		this.gameObject.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();
	}
	public void updateThings(){
		StartCoroutine (waitForUpdateCoins(2));
	}
	IEnumerator waitForUpdateCoins (float time) 
	{
		// WaitForSeconds uses scaled time, so the level-complete call is held back while
		// Time.timeScale is 0.
		yield return new WaitForSeconds(time);
		uiManager.levelCompletedUM();
		StopCoroutine ("waitForUpdateCoins");

	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
