using UnityEngine;
using System;

/// <summary>
/// Hub of the second restaurant, as far as its HUD, pause menu, bin and tutorial use it. Its kitchen spots: plates with
/// their trays, the stoves, and the rice bowl.
/// </summary>
public class GameManager : MonoBehaviour
{
	public UiManager uiManager;
	public Camera camera;
	public int oldCullingMask;
	public int setTriggerFlag;
	public int currentLevel;
	public int customerCounter;
	public bool isTimeOut;
	public bool[] isPlateFilled;
	public GameObject[] trays;
	public GameObject[] stoves;
	public bool[] isStoveFilled;
	public GameObject riceBowl;

	public void showCoinsGm()
	{
		uiManager.showCoinsUiM ();
	}

	public void levelEndDueToTimeUpGM()
	{
		isTimeOut = true;
		uiManager.updateThingsUM ();
	}

	public int getCustomerCounterGM()
	{
		return customerCounter;
	}

	public void levelCompleted()
	{
		// Stars are saved under a key built from the level number, for example "level3AchievedStars".
		PlayerPrefs.SetInt ("level" + currentLevel + "AchievedStars", uiManager.getAchievedStars ());
		setCullingMaskOutOfParticles ();
	}

	public void setCullingMaskOutOfParticles()
	{
		oldCullingMask = camera.cullingMask;
		camera.cullingMask = 1 << LayerMask.NameToLayer ("UI");
	}

	public void setBAckCullingMask()
	{
		camera.cullingMask = oldCullingMask;
	}

	/// <summary>
	/// A dropped item that lands nowhere goes back onto the spot it sits on.
	/// </summary>
	public void placeItemOnOriginalPlcaeGM(GameObject dropedItem)
	{
		dropedItem.transform.position = dropedItem.transform.parent.position;
	}

	public void doChangesOnPlateGM(int plateNumber)
	{
		isPlateFilled[plateNumber] = false;
	}

	public void doOffTrayGM(int trayNumber)
	{
		trays[trayNumber].SetActive (false);
	}

	public void trashItemGM(GameObject trashedItem)
	{
		Destroy (trashedItem);
	}

	/// <summary>
	/// Frees the stove under an item marked canDoChangesOnStove.
	/// </summary>
	public void doChangesOnGrillGM(GameObject item)
	{
		if (item.GetComponent<ItemSpecifications> ().canDoChangesOnStove)
		{
			item.GetComponent<ItemSpecifications> ().canDoChangesOnStove = false;
			int stoveNumber = Array.IndexOf (stoves, item.transform.parent.gameObject);
			if (stoveNumber >= 0)
			{
				isStoveFilled[stoveNumber] = false;
			}
		}
	}

	public void ricePlacedShowRiceBowlGM()
	{
		riceBowl.SetActive (true);
	}
}
