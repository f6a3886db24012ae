/*
 * Starts the delayed coin animation on one entry of coins; coinNumber must be a valid index to an
 * entry holding CoinsAnimationScriptFF.
 */
using UnityEngine;

public class CoinsAnimationManagerFF : MonoBehaviour {
	public FFGameManager ffGameManager;
	public GameObject[] coins;


    // Use this for initialization
    void Start()
    {

    }

    public void runCoinAnimationCaM(int coinNumber)
    {
		coins [coinNumber].GetComponent<CoinsAnimationScriptFF> ().runAnimationOfCoins ();
    }

    void Update()
    {

    }
}
