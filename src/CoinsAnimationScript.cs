/*
 * Shows its own object and plays the Animation clip named after that object, or plays the "Coin
 * Bar" clip on coinsBar; a clip name that is missing makes the lookup throw.
 */
using UnityEngine;

public class CoinsAnimationScript : MonoBehaviour 
{
	public CoinsAnimationManager coinsAnimationManager;
		public GameObject coinsBar;
	void Start () 
	{

	}

	public void runAnimationOfCoins()
	{

		transform.gameObject.SetActive(true);
		Animation anims = transform.GetComponent<Animation>();
		string coinFade = anims [this.transform.name].name;
		anims.Play(coinFade);

	}
	public void runCoinsBarAnimation()
	{
		Animation anims = coinsBar.GetComponent<Animation>();
		string coinBarAnimation = anims ["Coin Bar"].name;
		anims.Play(coinBarAnimation);
	}
	// Update is called once per frame
	void Update ()
	{

	}
}
