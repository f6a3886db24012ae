using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
public class FFGameManager : MonoBehaviour
{
	//to access the all objectmanagers
	public TableManagerFF tableManagerFF;
	public PlateManagerFF plateManagerFF;
	public GrillManagerFF grillManagerFF;
	public ColdDrinkManagerFF coldDrinkManagerFF;
	public TrashFF trashFF;
	public FriesFF friesFF;
	public OrderManagerFF orderManagerFF;
	public UiManagerFF uiManagerFF;
	public CoinsAnimationManagerFF coinsAnimationManagerFF;
	public LevelManagerFF levelManagerFF;
	public UnlockThingsManagerFF unlockThingsManagerFF;
	public TotrialFF totorialFF;
	//for culling masknot animate particles on Dialog box
	public Animation adButton;
	public Camera camera;
	public int setTriggerOfGameManager;
	public AudioSource gamePlayMusic;
	public AudioSource levelSelectionMusic;
	public bool isMusicOn;
	public int oldCullingMask;
	//varialbes for lavel related variables
	public int customerCounter;
	public bool isTimeOut;
	public int currentLevelForsetInfo;
	public int totalCustomers;
	public int timeOfLevel;
	public int randomNumberForSelectOrder;
	public int currentLevel;
	public int servedCustomers;
	public int levelNumberForAcievement;
	public bool cameFromLevelComplete;
	public GameObject sasuageHand;
	public GameObject pattyHand;
	public int target;
	public bool isFirstGameOver = true;
	private int updateCutomerCounter;
	private int miniEarn;

	void Start()
	{
		

		// Music and sound default to on (1) when nothing is stored; any other stored value turns
		// music off.
		int musicState = PlayerPrefs.GetInt(Constants.musicSource,1);
		int isEverythingPurchased= PlayerPrefs.GetInt(Constants.purchaseEverything,0);
		if(musicState==1)
		{
			isMusicOn=true;

		}
		else
		{
			isMusicOn=false;

		}
		// The purchase flag is read before the level list is built, so everything is unlocked
		// before levels are activated and checked.
		if (isEverythingPurchased==1) 
		{
			purchasedEverythingGM();
		}

		levelManagerFF.DoActiveLevelSelctionDialogue();
		currentLevelForsetInfo = PlayerPrefs.GetInt(Constants.currentLevelFF, 0);
		levelManagerFF.activeLevels(currentLevelForsetInfo);
		checkIfThingsUnlock();
		// Only on the very first launch is the coin total reset to zero, so coins are kept across
		// later sessions.
		if (PlayerPrefs.GetInt("isItStartOfGame", 0) == 0)
		{
			PlayerPrefs.SetInt("isItStartOfGame", 1);
			PlayerPrefs.SetInt(Constants.totalCoinsFF, 0);

			showCoinsGm();
		}
	
		LevelMusic();
	}

	public void playMusic()
	{
		if(isMusicOn)
		{
			gamePlayMusic.Play();
			levelSelectionMusic.Stop();
		}
	}
	public void LevelMusic()
	{
		if (isMusicOn) 
		{
			levelSelectionMusic.Play();
		}
	}
	//function to call level seleced
	public void levelSelectedGM(int selectedLevel, int [] levelInfo)
	{
		// A level played again starts afresh: the last play's counters, customers and pending
		// arrivals are cleared.
		customerCounter = 0;
		servedCustomers = 0;
		updateCutomerCounter = 0;
		isTimeOut = false;
		CancelInvoke ();
		StopAllCoroutines ();
		orderManagerFF.clearOrdersOM ();
		uiManagerFF.upDateCustomerUM (0);
		totalCustomers = levelInfo[0];
		timeOfLevel = levelInfo[1];
		miniEarn=levelInfo[2];
		currentLevel = selectedLevel;
		levelNumberForAcievement = selectedLevel;
		levelManagerFF.DoDeActiveLevelSelctionDialogue();
		levelManagerFF.onTargetScreen(totalCustomers, currentLevel,miniEarn);

	}

	public void playGame()
	{
		
		levelManagerFF.unlockItems(currentLevelForsetInfo);

		uiManagerFF.startTimeOfLevel(timeOfLevel);
		uiManagerFF.setTotalCutomersUM(this.totalCustomers);
		uiManagerFF.setTotalCustomersCoinsUM(this.totalCustomers);
		//function to assign the text to selct order  taht formate dependts in json
		unlockThingsManagerFF.assignRandomnumberToGameManager();
		// Range with int bounds excludes the upper bound, so the index runs from 0 to
		// randomNumberForSelectOrder - 1; that value has to be set by the call above first.
		// The first customer's order index is stored in a field because Invoke cannot pass
		// arguments to DelayForCoustomerIN.
		firstOrderNumber = UnityEngine.Random.Range(0, this.randomNumberForSelectOrder);
		//countig the customer
		customerCounter++;

		// The first customer arrives after 5 seconds; later ones arrive at 20, 30 and 40 seconds,
		// and only if the level is high enough and has enough customers.
		Invoke("DelayForCoustomerIN", 5.0f);
		if(totalCustomers>1&&currentLevel>1)
		{
			StartCoroutine(loadSecondCutomer(20));
		}
		if(totalCustomers>2&&currentLevel>3)
		{
			StartCoroutine(loadThirdCutomer(30));

		}
		if(totalCustomers>3&&currentLevel>4)
		{
			StartCoroutine(loadForthCutomer(40));

		}

	}
	private int firstOrderNumber;
	private void DelayForCoustomerIN()
	{
		// Levels below 1 always get order 2, so the opening level gets a fixed order.
		if (currentLevel < 1)
		{
			orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [2], 0);

		} else
		{
			orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [firstOrderNumber], 0);
		}
	}

	//function to  check things are unlock or not
	public void checkIfThingsUnlock()
	{
		unlockThingsManagerFF.checkIfThingsAreUnlocked();


	}
	//this function is remotetapped fucntion for all item
	public void tappedOnItemGM(GameObject cloneOfItem)
	{
		if (cloneOfItem.GetComponent<ItemSpecificationsFF> ().isPlate)
		{
			plateManagerFF.placePlateIfPlateCanPlacePM (cloneOfItem);
		}
		else
			if (cloneOfItem.GetComponent<ItemSpecificationsFF> ().isBuger||cloneOfItem.GetComponent<ItemSpecificationsFF>().isHotDog)
		{
			plateManagerFF.placeBurgerIfBurgerCanPlacePM (cloneOfItem);
		}
		else
			if (cloneOfItem.GetComponent<ItemSpecificationsFF> ().isPatty||cloneOfItem.GetComponent<ItemSpecificationsFF>().isSausage)
		{
			grillManagerFF.placePattyIfPattyCanPlaceGrM (cloneOfItem);
		}
		
	}

	//function to defind the trigger tags here according the need
	public void itemHasBeenDropedGM(GameObject dropedItem)
	{
		// Each check that cannot take the item sets the trigger to the next number, so the item
		// goes on from the plates to the customers, the bin and finally back to its place.
		setTriggerOfGameManager = 0;

		if (setTriggerOfGameManager == 0) 
		{
			plateManagerFF.checkTriggerAndPlaceItemOnPlatePM (dropedItem);
		}
		if (setTriggerOfGameManager == 1) 
		{
			plateManagerFF.checkIfVegiTableAndKachPlacePlaceIt (dropedItem);
		}

		if (setTriggerOfGameManager == 2) 
		{
			orderManagerFF.itemForServeOrderOM (dropedItem);

		}
		if (setTriggerOfGameManager == 3) 
		{
			trashFF.checkIfTrashItemThenTrash (dropedItem);

		}
		if (setTriggerOfGameManager == 4) 
		{
			placeItemOnOriginalPlaceGM (dropedItem);

		}
			
	}
	//funtion for the termination of the order
	public void orderTerMinatedGM(int orderNumber,int[] requiredInfo)
	{
		 print("tester");
		 // servedCustomers also counts orders that end on time-out, so the level-end check below
		 // still fires when every order is gone.
		 servedCustomers++;
		if (!isTimeOut) 
		{
			coinsAnimationManagerFF.runCoinAnimationCaM (orderNumber);
			// updateCutomerCounter counts only customers served before the timer ran out; it feeds
			// the result screen and getCustomerCounterGM.
			updateCutomerCounter++;
			uiManagerFF.addCoinsUM (requiredInfo);
			uiManagerFF.addScoreUM (10);
			uiManagerFF.upDateCustomerUM (updateCutomerCounter);

		}
		if(totalCustomers <=servedCustomers||isTimeOut)
			{
			uiManagerFF.updateThingsUM ();

			}
			else
				if (totalCustomers > customerCounter)
				{
					customerCounter++;
					int randomNumber = UnityEngine.Random.Range(0, this.randomNumberForSelectOrder);
					orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [randomNumber], orderNumber);
				}
    }
	public void orderTerminatedTimeOutGM(int orderNumber,int[] requiredInfo)
	{

		// requiredInfo[2] above zero means the order still pays out when it ends on time-out.
		if (requiredInfo[2] > 0)
		{
			coinsAnimationManagerFF.runCoinAnimationCaM (orderNumber);

			uiManagerFF.addCoinsUM(requiredInfo);
			uiManagerFF.addScoreUM (10);
		}
		servedCustomers++;
		if(totalCustomers <=servedCustomers||isTimeOut)
		{
			uiManagerFF.updateThingsUM ();

		}
		else
			if (totalCustomers > customerCounter)
			{
				customerCounter++;
				int randomNumber = UnityEngine.Random.Range(0, this.randomNumberForSelectOrder);
				orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [randomNumber], orderNumber);
			}
	}

	//function to ables the score board after the last coutomer is served
	public void levelCompleted()
	{
		print("levelCompleted");
		// Stars are saved under a key built from the level number, for example
		// "levelFF3AchievedStars" for level 3.
		PlayerPrefs.SetInt("levelFF" + currentLevel + "AchievedStars", uiManagerFF.getAchievedStars());
		levelManagerFF.levels[currentLevel].GetComponent<LevelFF>().achievedStars= uiManagerFF.getAchievedStars();
		// Array order is total customers, served customers, minutes, seconds and stars; the level
		// result screens read it by position.
		int[] LevelInfoInArray = { this.totalCustomers, this.updateCutomerCounter, uiManagerFF.getTimeMinutes(), uiManagerFF.getTimeSeconds(),uiManagerFF.getAchievedStars()};
		// The level only advances the first time it is won; replaying a played level, running out
		// of time, or serving nobody leaves the saved progress as it is.
		if(!levelManagerFF.levels[currentLevel].GetComponent<LevelFF>().levelIsPlayed&&!isTimeOut&&updateCutomerCounter>0)
		{
			this.currentLevel++;
			orderInComplete = true;
			PlayerPrefs.SetInt(Constants.currentLevelFF, this.currentLevel);

		}
		setCullingMaskOutOfParticles ();

		print("servedCustomers"+servedCustomers);
		// Time-out, or zero customers served (customers who left count in servedCustomers, not
		// here), counts as a failed level even if some coins were earned.
		if (this.isTimeOut||updateCutomerCounter==0) 
		{
			print ("over");
			levelManagerFF.levelFailLM (LevelInfoInArray);
		}
		else 
		{
			levelManagerFF.levelCompleteLM (LevelInfoInArray);
			print ("win");
		}

	}



	public void updateCutomerIconGM(int numberForAppearanceOfCutomers)
	{
		uiManagerFF.updateCutomerIconUiM(numberForAppearanceOfCutomers);
	}

	public void levelEndDueToTimeUpGM()
	{
		this.isTimeOut = true;
		orderManagerFF.termiateOrdersTomeOutOM();
	}

	public int getCustomerCounterGM()
	{
		return updateCutomerCounter;
	}
	//cold drink functionality
	public void placeGlassForRefillGM(int glassNumber)
	{
		coldDrinkManagerFF.placeOtherGlassForFilledCDM(glassNumber);
	}
	//fuctionaiity to place item on orignal place
	public void placeFriesForRefillGM(int friesNumber)
	{
		tableManagerFF.placeOtherGlassForFilledTM(friesNumber);
	}
	//funcitonality to place item on origogin place
	public void placeItemOnOriginalPlaceGM(GameObject dropedItem)
	{
		tableManagerFF.placeItemOnOriginalPlaceTM(dropedItem);
	}
	//diffent use cases
	public void PickItemFromColdDrinkGM(GameObject glass)
	{
		tableManagerFF.PickItemFromColdDrinkTM(glass);
	}
	public void doChangesOnStoveGM(GameObject itemForPlacement)
	{
		grillManagerFF.doChangesOnStoveGrM(itemForPlacement);

	}

	public void trashItemGM(GameObject trashedItem)
	{
		tableManagerFF.trashItemTM(trashedItem);
	}

	public void doChangesOnPlateGM(int plateNumber)
	{
		plateManagerFF.doChangesOnPlatePM(plateNumber);
	}

	public void friesCookedGM()
	{
		tableManagerFF.friesCookedTM();
	}

	public void firesPlacedGM()
	{
		friesFF.friesPlaced();
	}

	public bool canCookFriesGM()
	{
		return tableManagerFF.canCookFriesTM();
	}
	//function to disables and enable the culling masks for animation of particles
	public void setCullingMaskOutOfParticles()
	{

		// The current mask is saved so setBAckCullingMask can restore it; calling this twice in a
		// row would overwrite the saved mask with the UI-only mask.
		oldCullingMask = camera.cullingMask;
		// The camera renders only the UI layer, so particles on other layers stay hidden behind
		// the dialog.
		camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		Debug.Log ( camera.cullingMask + "back called");
	}
	//function to bakc the culling mask into normal
	public void setBAckCullingMask()
	{
		Debug.Log ( oldCullingMask+ "back called");
		camera.cullingMask = oldCullingMask;
		Debug.Log ( camera.cullingMask + "back called");

	}

	public void showCoinsGm()
	{
		uiManagerFF.showCoinsUiM ();
	}

	public void doAutoTrashOnGM()
	{
		grillManagerFF.autoTrashOn ();
	}

	public void dotimeStopOnGM()
	{
		uiManagerFF.stopTimeOfOrderUM ();
	}

	public void dotimeIncreaseOnGM()
	{
		uiManagerFF.increaseTimeOfOrderUM ();
	}

	public void purchasedEverythingGM()
	{
		unlockThingsManagerFF.unlockEveryThing ();
	}

	public void tappedOnPlateStartTotOfBurger()
	{
		totorialFF.tappedOnPlateStartTotOfBurger ();
	}

	IEnumerator loadSecondCutomer(int time)
	{
		yield return new WaitForSeconds(time);
		// Customers served early bring the next ones sooner, so this one comes only while the
		// level still has customers to come.
		if (totalCustomers <= customerCounter)
			yield break;
		int randomNumber = UnityEngine.Random.Range(0, this.randomNumberForSelectOrder);
		//countig the customer
		customerCounter++;
		orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [randomNumber], 1);
		
		// StopCoroutine with a name has no effect on a coroutine started from its IEnumerator; the
		// coroutine ends by itself when it returns.
		StopCoroutine("loadSecondCutomer");
	}

	IEnumerator loadThirdCutomer(int time)
	{
		yield return new WaitForSeconds(time);
		// Customers served early bring the next ones sooner, so this one comes only while the
		// level still has customers to come.
		if (totalCustomers <= customerCounter)
			yield break;

		int randomNumber = UnityEngine.Random.Range(0, this.randomNumberForSelectOrder);
		//countig the customer
		customerCounter++;
		orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [randomNumber], 2);
		
		StopCoroutine("loadThirdCutomer");
	}

	IEnumerator loadForthCutomer(int time)
	{
		yield return new WaitForSeconds(time);
		// Customers served early bring the next ones sooner, so this one comes only while the
		// level still has customers to come.
		if (totalCustomers <= customerCounter)
			yield break;
		int randomNumber = UnityEngine.Random.Range(0, this.randomNumberForSelectOrder);
		//countig the customer
		customerCounter++;
		orderManagerFF.loadOrderOM (JsonDataHandler.orderDataFF ["Orders List"] [randomNumber], 3);

		
		StopCoroutine("loadForthCutomer");
	}
	public static bool orderInComplete=false;

	IEnumerator playAnimationOfAdButton(int time)
	{
		yield return new WaitForSeconds(time);

		adButton.Stop ();
		adButton.Play ();
		// Each run schedules the next one 8 to 14 seconds later, so the ad button animation loops
		// until the object is disabled.
		int timeToPlay = UnityEngine.Random.Range(8, 15);
		StartCoroutine (playAnimationOfAdButton (timeToPlay));
		
	}
	//function to handle back button function
	void Update ()
	{
		// GetKeyDown is true only on the frame the key goes down, so a held key reloads the scene
		// once.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Time may be frozen by the pause menu, and timeScale outlasts the scene load.
			Time.timeScale = 1;

			Application.LoadLevel (0);

		}

	}
}
