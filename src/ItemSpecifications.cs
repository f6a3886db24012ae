using UnityEngine;

/// <summary>
/// What an item of the second restaurant's kitchen is, as the bin reads it.
/// </summary>
public class ItemSpecifications : MonoBehaviour {

	public bool isCooked;
	public bool isBurned;
	public bool isPlate;
	public bool isEspetadaPlate;
	public bool isSteak;
	public bool isVegetable;
	public bool isBowl;
	public bool canDoChangesOnStove;
}
