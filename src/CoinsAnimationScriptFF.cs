/*
 * Two seconds after runAnimationOfCoins, the GameObject activates itself and plays the Animation
 * clip whose name matches the GameObject's name.
 */
using UnityEngine;

public class CoinsAnimationScriptFF : MonoBehaviour {
    public CoinsAnimationManagerFF coinsAnimationManagerff;

	public GameObject coinsBar;
    // Use this for initialization
    void Start()
    {
       
      
    }

    public void runAnimationOfCoins()
	{
		Invoke ("StartCoinsAnimation", 2f);

    }


	public void runCoinsBarAnimation()
	{

	}


    void Update()
    {

    }

	void StartCoinsAnimation()
	{   
		gameObject.SetActive (true);

		Animation coinAnimation = gameObject.GetComponent<Animation> ();
		// The clip must be named exactly like this object, or the indexer finds no state.
		string coinAnimName = coinAnimation [transform.name].name;
		coinAnimation.Play (coinAnimName);
	}
}
