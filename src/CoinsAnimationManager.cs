/*
 * Plays the coin animation of the coins entry at the given index, which must be in range.
 */
using UnityEngine;

public class CoinsAnimationManager : MonoBehaviour 
{
		public GameManager gameManager;
		public GameObject[] coins;
	void Start () {
		
	}
	public void runCoinAnimationCaM(int coinNumber)
	{
		coins [coinNumber].GetComponent<CoinsAnimationScript> ().runAnimationOfCoins ();	
	}
	// Update is called once per frame
	void Update () {
		
	}
}
