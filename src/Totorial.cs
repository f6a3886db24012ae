/*
 * Runs tutorial hints by moving or flipping a hand image. Each step is a pair of methods that call
 * each other: one moves the hand and tweens dumy to scale 1 for 0.8 s only to get a completion
 * callback to the other, so the hand loops between two points until the step's PlayerPrefs flag
 * becomes nonzero. The plate, steak grill and vegetable grill steps chain in that order, skipping
 * any whose flag is set; the other steps hide the hand once their flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class Totorial : MonoBehaviour {

	public GameManager gameManager;

	public GameObject steakPosition;
	public GameObject vegiPosition;
	public GameObject trashPosition;

	public GameObject hand;
	public GameObject vegiGrill;
	public GameObject steakGrill;
	public GameObject orderPosition;
	public GameObject platePosition;
	public GameObject bowlPosition;
	public GameObject espetadaGrill;

	public Sprite handImage1;
	public Sprite handImage2;

	/// <summary>
	/// Used in this class only as the target of 0.8 s delay tweens.
	/// </summary>
	public GameObject dumy;

	// Use this for initialization
	void Start () {
		
	}

	public void platePlaceTot()
	{
		
		// Flag 0 keeps this step looping; any other value moves on to the steak grill step.
		if(PlayerPrefs.GetInt(Constants.platePlaceTotrial,0)==0)
		{
			hand.SetActive(true);
			LeanTween.move(hand, platePosition.transform.position, .8f);
			// setOnComplete is the only link between the two methods; without it the hand would
			// stop after one move.
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(moveToPlateOrder);
		}
		else
		{
			steakGrillTot();
		}
	}
	public void moveToPlateOrder()
	{
		// The flag is checked again on each leg, so setting it mid-loop ends the step within 0.8
		// s.
		if(PlayerPrefs.GetInt(Constants.platePlaceTotrial,0)==0)
		{
			LeanTween.move(hand, orderPosition.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(platePlaceTot);
		}
		else
		{
			steakGrillTot();
		}
	}

	public void steakGrillTot()
	{
		if(PlayerPrefs.GetInt(Constants.steakTotrial,0)==0)
		{
			hand.SetActive(true);
			LeanTween.move(hand, steakGrill.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(moveToSteakGrill);
		}
		else
		{
			vegiGrillTot();
		}
	}
	public void moveToSteakGrill()
	{
		if(PlayerPrefs.GetInt(Constants.steakTotrial,0)==0)
		{
			LeanTween.move(hand, steakPosition.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(steakGrillTot);
		}
		else
		{
			vegiGrillTot();
		}
	}
	public void vegiGrillTot()
	{
		if(PlayerPrefs.GetInt(Constants.vegiTotrial,0)==0)
		{
			hand.SetActive(true);
			LeanTween.move(hand, vegiGrill.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(moveToVegiGrill);
		}
		else
		{
			// Last step of the chain: once its flag is set the hand is hidden and no tween is
			// queued, which ends the loop.
			hand.SetActive(false);
		}
	}
	public void moveToVegiGrill()
	{
		if(PlayerPrefs.GetInt(Constants.vegiTotrial,0)==0)
		{
			LeanTween.move(hand, vegiPosition.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(vegiGrillTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}
		
	/// <summary>
	/// The cooking and trashing steps stand alone and do not chain into another step when done.
	/// </summary>
	public void startCookVegiTot()
	{
		if(PlayerPrefs.GetInt(Constants.vegiCookTotrial,0)==0)
		{
			hand.SetActive(true);
			LeanTween.move(hand, vegiGrill.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(moveToOrder);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void moveToOrder()
	{
		if(PlayerPrefs.GetInt(Constants.vegiCookTotrial,0)==0)
		{
			LeanTween.move(hand, orderPosition.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(startCookVegiTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}

	public void startCookSteakTot()
	{
		if(PlayerPrefs.GetInt(Constants.steakCookTotrial,0)==0)
		{
			hand.SetActive(true);
			LeanTween.move(hand, steakGrill.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(moveSteakToOrder);
		}
		else
		{
			hand.SetActive(false);
		}
	}

	public void moveSteakToOrder()
	{
		if(PlayerPrefs.GetInt(Constants.steakCookTotrial,0)==0)
		{
			LeanTween.move(hand, orderPosition.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(startCookSteakTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}

	/// <summary>
	/// Trash.trashItem sets the steakBurn and vegiBurn flags, which ends these two loops.
	/// </summary>
	public void startTrashSteakTot()
	{
		if(PlayerPrefs.GetInt(Constants.steakBurnTotrial,0)==0)
		{
			hand.SetActive(true);
			LeanTween.move(hand, steakGrill.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(moveSteakToTrash);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void moveSteakToTrash()
	{
		if(PlayerPrefs.GetInt(Constants.steakBurnTotrial,0)==0)
		{
			LeanTween.move(hand, trashPosition.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(startTrashSteakTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}



	public void startTrashVegiTot()
	{
		if(PlayerPrefs.GetInt(Constants.vegiBurnTotrial,0)==0)
		{
			hand.SetActive(true);
			LeanTween.move(hand, vegiGrill.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(moveVegiToTrash);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void moveVegiToTrash()
	{
		if(PlayerPrefs.GetInt(Constants.vegiBurnTotrial,0)==0)
		{
			LeanTween.move(hand, trashPosition.transform.position, .8f);
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(startTrashVegiTot);
		}
		else
		{
			hand.SetActive(false);
		}
	}


	//filling bowl
	public void startTotorialOfBowl()
	{
		// The move runs before the flag check, so it happens even when the step is over and the
		// hand is hidden.
		LeanTween.move(hand, bowlPosition.transform.position, .8f);
		if(PlayerPrefs.GetInt(Constants.riceFillTotrial,0)==0)
		{
			hand.SetActive(true);
			// Alternating handImage1 and handImage2 every 0.8 s animates the hand in place rather
			// than moving it.
			hand.GetComponent<Image>().sprite = handImage1;
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(TotorialOfBowlHandImageChange);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void TotorialOfBowlHandImageChange()
	{
		if(PlayerPrefs.GetInt(Constants.riceFillTotrial,0)==0)
		{
			hand.SetActive(true);
			hand.GetComponent<Image>().sprite = handImage2;
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(startTotorialOfBowl);
		}
		else
		{
			hand.SetActive(false);
		}
	}
	public void tapOnEspitadeGrill()
	{
		// Same in-place pattern as the bowl step, aimed at espetadaGrill.
		LeanTween.move(hand, espetadaGrill.transform.position, .8f);

		Debug.Log("in totorial");
		if(PlayerPrefs.GetInt(Constants.tapOnEspetadaTotrial,0)==0)
		{
			Debug.Log("in totorial");
			hand.SetActive(true);
			hand.GetComponent<Image>().sprite = handImage1;
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(tapOnEspitadeGrill2);
		}
		else
		{
			hand.SetActive(false);
		}
		// Logs the flag's value after the step has been set up.
		Debug.Log(PlayerPrefs.GetInt(Constants.tapOnEspetadaTotrial,0));
	}

	public void tapOnEspitadeGrill2()
	{
		if(PlayerPrefs.GetInt(Constants.tapOnEspetadaTotrial,0)==0)
		{
			
			hand.SetActive(true);
			hand.GetComponent<Image>().sprite = handImage2;
			LeanTween.scale(dumy, new Vector3 (1, 1, 1), 0.8f).setOnComplete(tapOnEspitadeGrill);

		}
		else
		{
			hand.SetActive(false);
		}
	}
}
