using UnityEngine;

/// <summary>
/// The plate spots: tapped plates go to the first free unlocked spot, buns onto the first plate without one, and a cooked
/// patty or sausage dropped on a plate with the matching bun finishes a burger or hot dog.
/// </summary>
public class PlateManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] plates;

	public void placePlateIfPlateCanPlacePM(GameObject plate)
	{
		for (int i = 0; i < plates.Length; i++)
		{
			PlatePlacementFF placement = plates[i].GetComponent<PlatePlacementFF> ();
			if (placement.itemUnlock && placement.plate == null)
			{
				Destroy (plate.GetComponent<TappingOnItemFF> ());
				placement.plate = plate;
				// TrashFF and the order manager read the spot number back from the tag.
				plate.tag = i.ToString ();
				plate.transform.position = plates[i].transform.position;
				ffGameManager.tableManagerFF.addItemDragScriptTM (plate, plates[i]);
				ffGameManager.tappedOnPlateStartTotOfBurger ();
				return;
			}
		}
		Destroy (plate);
	}

	public void placeBurgerIfBurgerCanPlacePM(GameObject bun)
	{
		for (int i = 0; i < plates.Length; i++)
		{
			PlatePlacementFF placement = plates[i].GetComponent<PlatePlacementFF> ();
			if (placement.itemUnlock && placement.plate != null && placement.bun == null)
			{
				Destroy (bun.GetComponent<TappingOnItemFF> ());
				placement.bun = bun;
				bun.transform.SetParent (placement.plate.transform);
				bun.transform.position = placement.plate.transform.position;
				return;
			}
		}
		Destroy (bun);
	}

	/// <summary>
	/// First check of the drop chain. Anything but a cooked patty or sausage over a plate whose bun waits for it is passed
	/// on to the next check.
	/// </summary>
	public void checkTriggerAndPlaceItemOnPlatePM(GameObject dropedItem)
	{
		ItemSpecificationsFF item = dropedItem.GetComponent<ItemSpecificationsFF> ();
		if ((item.isPatty || item.isSausage) && item.isCooked)
		{
			for (int i = 0; i < plates.Length; i++)
			{
				PlatePlacementFF placement = plates[i].GetComponent<PlatePlacementFF> ();
				if (placement.bun == null || !string.IsNullOrEmpty (placement.plate.GetComponent<ItemSpecificationsFF> ().itemName)
					|| placement.bun.GetComponent<ItemSpecificationsFF> ().isBuger != item.isPatty
					|| !placement.plate.GetComponent<Collider2D> ().OverlapPoint (dropedItem.transform.position))
				{
					continue;
				}
				Destroy (dropedItem.GetComponent<ItemDragFF> ());
				item.canDoChangesOnGrill = true;
				ffGameManager.doChangesOnStoveGM (dropedItem);
				dropedItem.transform.SetParent (placement.bun.transform);
				dropedItem.transform.position = placement.bun.transform.position;
				placement.plate.GetComponent<ItemSpecificationsFF> ().itemName = item.isPatty ? "Burger" : "HotDog";
				return;
			}
		}
		ffGameManager.setTriggerOfGameManager = 1;
	}

	/// <summary>
	/// This kitchen has no vegetable table or ketchup, so the item goes on to the customers.
	/// </summary>
	public void checkIfVegiTableAndKachPlacePlaceIt(GameObject dropedItem)
	{
		ffGameManager.setTriggerOfGameManager = 2;
	}

	public void doChangesOnPlatePM(int plateNumber)
	{
		PlatePlacementFF placement = plates[plateNumber].GetComponent<PlatePlacementFF> ();
		placement.plate = null;
		placement.bun = null;
	}
}
