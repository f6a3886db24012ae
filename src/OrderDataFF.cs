/*
 * Holds an item name on a game object and adds no behaviour of its own.
 */
using UnityEngine;

public class OrderDataFF : MonoBehaviour {
	
	public string itemName;
	
	
	void Start () {
		
	}

	void Update () {
	
	}
}
