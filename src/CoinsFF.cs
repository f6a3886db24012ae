/*
 * Tracks the player's coins, the reward bar and the level's stars, and keeps the coin total in
 * PlayerPrefs. setTotalCustomers resets the bar and stars for a play. addCoins then scales the
 * level's coins by the orders completed, grows the bar, and sets stars from the customer counter
 * it reads through UiManagerFF. It also saves the new total and refreshes the label. updateThings
 * waits two seconds before reporting level completion back through UiManagerFF.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoinsFF : MonoBehaviour {


    private static CoinsFF instance;
    public UiManagerFF uiManagerFF;
	public int totalcoins;
    public float levelTotalCustomers;
    public float percentageOfBar;
    public int customerCount;
    public Sprite star;
    public int numberOfStarsAchieved;

    public AudioClip addCoinsSound;
    public AudioSource addCoinsSource;
    public bool isSoundOn;

    public static CoinsFF Instance {
        get {
            if(instance == null) {
                instance = FindObjectOfType<CoinsFF>();
            }
            return instance;
        }
    }
    // Use this for initialization
    void Start () {


        // Coins default to 0 here; sound defaults to on, as in the other classes.
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);

        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();

        int getSoundValue = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (getSoundValue == 1)
            isSoundOn = true;
        else
            isSoundOn = false;

    }
	
	public void addCoins (int[] information) {

        // Layout: [0] total orders, [1] orders completed, [2] coins the level offers. The first
        // two are read as floats, so the ratio below is not integer division.
        float totalOrders = information[0];
        float ordersCompleted = information[1];
        int levelCoins = information[2];
        int coinsAfterCalculation = 0;
        

        // coins calculations....
        float customerPercentage = (ordersCompleted / totalOrders) * 100;
        if (customerPercentage >= 50)
        {
            coinsAfterCalculation = levelCoins;
        }
        else
        {
            // Integer halving rounds down: 10 orders with 4 completed is 40%, so 25 level coins
            // become 12. With 0 total orders, the float ratio is NaN when 0 orders are completed,
            // which lands here. Otherwise it is infinity, which pays in full.
            coinsAfterCalculation = levelCoins / 2;
        }

        if (isSoundOn)
        {
            addCoinsSource.PlayOneShot(addCoinsSound, 1f);
        }

        
        barFillCalculation(coinsAfterCalculation);
       

        customerCount = uiManagerFF.getCustomerCounterUM();
        calculateStars(customerCount);
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        totalcoins += coinsAfterCalculation;
        PlayerPrefs.SetInt(Constants.totalCoinsFF, totalcoins);
        PlayerPrefs.SetInt("LevelCoins", coinsAfterCalculation);

        showCoins();
	}

    public void setTotalCustomers(int totalCustomers)
    {
        // A new play starts with an empty bar and no stars.
        percentageOfBar = 0;
        numberOfStarsAchieved = 0;
        levelTotalCustomers = totalCustomers;
    }

	
	public void calculateStars (int customerCounter) {
        // The cast happens before the division, so 5 customers gives a half of 2.
        int halfOfCustomers = (int)levelTotalCustomers / 2;
        // Example with 5 customers: a counter of 0 to 2 lights the first star image, and 3 or 4
        // light the second. A counter of 5 lights the second and third and sets the count to 3.
        if (customerCounter <= halfOfCustomers)
        {
            transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 1;
        }
        if (customerCounter > halfOfCustomers)
        {
            transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 2;
        }

        if (customerCounter == levelTotalCustomers)
        {
            transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = star;
            numberOfStarsAchieved = 3;
        }
	}

    public int returnAchievedStars()
    {
        
        return numberOfStarsAchieved ;
    }

    public void barFillCalculation(int coins)
    {
        // Example: 20 coins over 4 customers adds 2 / 4 = 0.5 to the fill.
        float satisfiedCoins = coins / 10f;
        float percentageOfEach = satisfiedCoins / levelTotalCustomers;

        percentageOfBar = percentageOfBar + percentageOfEach;

        transform.GetChild(0).GetComponent<Image>().fillAmount= percentageOfBar;
    }
    public void showCoins()
    {
        Animation anims = transform.GetChild(1).GetComponent<Animation>();
        string textAnimClip = anims["Coin Bar"].name;
        anims.Play(textAnimClip);
        totalcoins = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = totalcoins.ToString();
    }

    public void updateThings()
    {
        StartCoroutine(waitForUpdateCoins(2f));
    }
    IEnumerator waitForUpdateCoins(float time)
    {
        // WaitForSeconds runs on scaled time, so it does not finish while Time.timeScale is 0.
        yield return new WaitForSeconds(time);        
        uiManagerFF.levelCompletedUM();
        StopCoroutine("waitForUpdateCoins");
    }
	void Update () {
	
	}
}
