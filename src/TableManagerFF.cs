using UnityEngine;

/// <summary>
/// The counter: the spots where cooked fries boxes wait, making placed items draggable, and putting dropped items back or
/// throwing them away.
/// </summary>
public class TableManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] friesPlaces;
	public GameObject[] friesOnPlaces;
	public GameObject friesBox;
	public GameObject parentForDragItem;
	public Camera camera;

	void Awake()
	{
		friesOnPlaces = new GameObject[friesPlaces.Length];
	}

	public bool canCookFriesTM()
	{
		for (int i = 0; i < friesPlaces.Length; i++)
		{
			if (friesOnPlaces[i] == null)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fills every free fries spot with a cooked box, then makes the fryer ready again.
	/// </summary>
	public void friesCookedTM()
	{
		for (int i = 0; i < friesPlaces.Length; i++)
		{
			if (friesOnPlaces[i] == null)
			{
				friesOnPlaces[i] = Instantiate (friesBox, friesPlaces[i].transform.position, Quaternion.identity);
				friesOnPlaces[i].transform.SetParent (friesPlaces[i].transform);
				friesOnPlaces[i].SetActive (true);
				friesOnPlaces[i].tag = i.ToString ();
				addItemDragScriptTM (friesOnPlaces[i], friesPlaces[i]);
			}
		}
		ffGameManager.firesPlacedGM ();
	}

	public void placeOtherGlassForFilledTM(int friesNumber)
	{
		friesOnPlaces[friesNumber] = null;
	}

	public void PickItemFromColdDrinkTM(GameObject glass)
	{
		addItemDragScriptTM (glass, glass.transform.parent.gameObject);
	}

	/// <summary>
	/// Plates and grill items are freed by the bin itself; a fries box frees its counter spot here.
	/// </summary>
	public void trashItemTM(GameObject trashedItem)
	{
		if (trashedItem.GetComponent<ItemSpecificationsFF> ().isFries)
		{
			placeOtherGlassForFilledTM (int.Parse (trashedItem.tag));
		}
		Destroy (trashedItem);
	}

	public void placeItemOnOriginalPlaceTM(GameObject dropedItem)
	{
		dropedItem.transform.position = dropedItem.GetComponent<ItemDragFF> ().positionObject.transform.position;
	}

	/// <summary>
	/// Makes a placed item draggable, going back to positionObject when it is dropped nowhere.
	/// </summary>
	public void addItemDragScriptTM(GameObject item, GameObject positionObject)
	{
		ItemDragFF itemDrag = item.AddComponent<ItemDragFF> ();
		itemDrag.isMoveable = true;
		itemDrag.cloneObject = item;
		itemDrag.parent = parentForDragItem;
		itemDrag.camera = camera;
		itemDrag.positionObject = positionObject;
		itemDrag.tableManagerFF = this;
	}
}
