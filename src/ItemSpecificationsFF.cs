using UnityEngine;

/// <summary>
/// What an item of the kitchen is. itemName is the name an order asks for (Burger, HotDog, Fries, Drink); a plate gets it
/// once its bun holds the right patty or sausage. Plates, fries boxes and glasses carry their spot number in their tag.
/// </summary>
public class ItemSpecificationsFF : MonoBehaviour {

	public bool isPlate;
	public bool isBuger;
	public bool isHotDog;
	public bool isPatty;
	public bool isSausage;
	public bool isFries;
	public bool isGlass;
	public bool isCooked;
	public bool isBurned;
	public bool canDoChangesOnGrill;
	public Sprite cookImage;
	public Sprite burnImage;
	public string itemName;
}
