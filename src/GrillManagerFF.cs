using UnityEngine;

/// <summary>
/// The grills: a tapped patty or sausage goes to the first unlocked free grill of its kind, and a grill is freed when its
/// item leaves it.
/// </summary>
public class GrillManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] grills;
	public bool isAutoTrash;

	public void placePattyIfPattyCanPlaceGrM(GameObject item)
	{
		bool isPatty = item.GetComponent<ItemSpecificationsFF> ().isPatty;
		for (int i = 0; i < grills.Length; i++)
		{
			GrillFF grill = grills[i].GetComponent<GrillFF> ();
			if (grill.itemUnlock && !grill.isFilled && (isPatty ? grill.isPattyGrill : grill.isSausageGrill))
			{
				if (isPatty)
				{
					grill.placePattyOnGrill (item);
				}
				else
				{
					grill.placeSausageOnGrill (item);
				}
				return;
			}
		}
		Destroy (item);
	}

	/// <summary>
	/// Frees the grill that holds the item, stopping its cook and pick timers. The item must be marked
	/// canDoChangesOnGrill by the caller.
	/// </summary>
	public void doChangesOnStoveGrM(GameObject item)
	{
		if (!item.GetComponent<ItemSpecificationsFF> ().canDoChangesOnGrill)
		{
			return;
		}
		item.GetComponent<ItemSpecificationsFF> ().canDoChangesOnGrill = false;
		for (int i = 0; i < grills.Length; i++)
		{
			GrillFF grill = grills[i].GetComponent<GrillFF> ();
			if (grill.isFilled && grill.itemOnGrillForCook == item)
			{
				if (grill.cookFlag)
				{
					grill.StopCoroutine (grill.pickCourotine);
					grill.StopCoroutine (grill.cookCoroutine);
				}
				grill.cookFlag = false;
				grill.isFilled = false;
				grill.transform.GetChild (0).gameObject.SetActive (false);
			}
		}
	}

	public void autoTrashOn()
	{
		isAutoTrash = true;
	}
}
