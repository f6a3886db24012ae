using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using LitJson;

/// <summary>
/// The customer spots. Child 0 of a spot is its patience bar, the other children are the order's item slots (OrderDataFF
/// and a Text each). A served item must be dropped on the spot of an order that still wants it.
/// </summary>
public class OrderManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] customers;
	public bool[] isWaiting;
	public int[] itemsInOrder;
	public int[] servedItems;
	public int[] coinsOfOrder;
	private Coroutine[] waitingCoroutines;

	void Awake()
	{
		isWaiting = new bool[customers.Length];
		itemsInOrder = new int[customers.Length];
		servedItems = new int[customers.Length];
		coinsOfOrder = new int[customers.Length];
		waitingCoroutines = new Coroutine[customers.Length];
	}

	public void loadOrderOM(JsonData order, int customerNumber)
	{
		GameObject customer = customers[customerNumber];
		JsonData items = order["Items"];
		customer.SetActive (true);
		for (int i = 1; i < customer.transform.childCount; i++)
		{
			GameObject slot = customer.transform.GetChild (i).gameObject;
			slot.SetActive (i <= items.Count);
			if (i <= items.Count)
			{
				slot.GetComponent<OrderDataFF> ().itemName = (string)items[i - 1];
				slot.GetComponent<Text> ().text = (string)items[i - 1];
			}
		}
		// Customer looks are the Resources sprites c1 to c<customerLooks>.
		ffGameManager.updateCutomerIconGM (Random.Range (1, Constants.customerLooks + 1));
		isWaiting[customerNumber] = true;
		itemsInOrder[customerNumber] = items.Count;
		servedItems[customerNumber] = 0;
		coinsOfOrder[customerNumber] = (int)order["Coins"];
		waitingCoroutines[customerNumber] = StartCoroutine (waitForServe (customerNumber, Constants.waitingTimeOfCustomer));
	}

	/// <summary>
	/// Third check of the drop chain: a finished item over a waiting customer who still wants it is served, and its spot is
	/// refilled; anything else goes on to the bin.
	/// </summary>
	public void itemForServeOrderOM(GameObject dropedItem)
	{
		ItemSpecificationsFF item = dropedItem.GetComponent<ItemSpecificationsFF> ();
		for (int n = 0; n < customers.Length; n++)
		{
			if (!isWaiting[n] || string.IsNullOrEmpty (item.itemName)
				|| !customers[n].GetComponent<Collider2D> ().OverlapPoint (dropedItem.transform.position))
			{
				continue;
			}
			for (int i = 1; i < customers[n].transform.childCount; i++)
			{
				GameObject slot = customers[n].transform.GetChild (i).gameObject;
				if (slot.activeSelf && slot.GetComponent<OrderDataFF> ().itemName == item.itemName)
				{
					serveItem (dropedItem, item, slot, n);
					return;
				}
			}
		}
		ffGameManager.setTriggerOfGameManager = 3;
	}

	void serveItem(GameObject dropedItem, ItemSpecificationsFF item, GameObject slot, int customerNumber)
	{
		int placeNumber = int.Parse (dropedItem.tag);
		if (item.isPlate)
		{
			ffGameManager.doChangesOnPlateGM (placeNumber);
		}
		else if (item.isFries)
		{
			ffGameManager.placeFriesForRefillGM (placeNumber);
		}
		else
		{
			ffGameManager.placeGlassForRefillGM (placeNumber);
		}
		Destroy (dropedItem);
		slot.SetActive (false);
		servedItems[customerNumber]++;
		if (servedItems[customerNumber] == itemsInOrder[customerNumber])
		{
			int[] requiredInfo = endOrder (customerNumber);
			ffGameManager.orderTerMinatedGM (customerNumber, requiredInfo);
		}
	}

	/// <summary>
	/// Ends every waiting order when the level's time is up; with nobody waiting the level ends at once.
	/// </summary>
	public void termiateOrdersTomeOutOM()
	{
		bool anyWaiting = false;
		for (int n = 0; n < customers.Length; n++)
		{
			if (isWaiting[n])
			{
				anyWaiting = true;
				orderTimeOut (n);
			}
		}
		if (!anyWaiting)
		{
			ffGameManager.uiManagerFF.updateThingsUM ();
		}
	}

	/// <summary>
	/// Sends every waiting customer away without ending their orders, for a level that starts again.
	/// </summary>
	public void clearOrdersOM()
	{
		for (int n = 0; n < customers.Length; n++)
		{
			if (isWaiting[n])
			{
				endOrder (n);
			}
		}
	}

	/// <summary>
	/// An order that runs out of patience still pays when part of it was served.
	/// </summary>
	void orderTimeOut(int customerNumber)
	{
		int[] requiredInfo = endOrder (customerNumber);
		if (requiredInfo[1] == 0)
		{
			requiredInfo[2] = 0;
		}
		ffGameManager.orderTerminatedTimeOutGM (customerNumber, requiredInfo);
	}

	/// <summary>
	/// Frees the spot and gives {items, items served, coins} of its order.
	/// </summary>
	int[] endOrder(int customerNumber)
	{
		isWaiting[customerNumber] = false;
		StopCoroutine (waitingCoroutines[customerNumber]);
		customers[customerNumber].SetActive (false);
		return new int[] { itemsInOrder[customerNumber], servedItems[customerNumber], coinsOfOrder[customerNumber] };
	}

	IEnumerator waitForServe(int customerNumber, float time)
	{
		float waitingTime = time;
		while (true)
		{
			customers[customerNumber].transform.GetChild (0).GetComponent<Image> ().fillAmount = time / waitingTime;
			if (time == 0)
			{
				orderTimeOut (customerNumber);
				break;
			}
			yield return new WaitForSeconds (1);
			time--;
		}
	}
}
