/*
 * Handles the trash can: trigger events open or close the lid while a trashable item is over it,
 * and a dropped item is either trashed or sent back to its place depending on that state. Trashing
 * charges coins, plays a sound and animation, updates plates, grill and tutorial flags through
 * GameManager and PlayerPrefs, and closes the lid after 0.3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Trash : MonoBehaviour
{
	public GameManager gameManager;


	public bool isTrigger;
	public Sprite openTrashLid;
	public Sprite closeTrashLid;
	public Sprite trashText;


	public AudioClip trashSound;
	public AudioSource trashSource;
	public bool isSoundOn;
	// Use this for initialization
	void Start () {
		int soundWasOn = PlayerPrefs.GetInt(Constants.soundSource, 1);

		if(soundWasOn == 1)
		{
			isSoundOn = true;
		}
		else
		{
			isSoundOn = false;
		}
	
	}
	public void OnTriggerEnter2D(Collider2D other) 
	{
		// Any collider entering, other than the object named "cake plate", must carry
		// ItemSpecifications, or GetComponent returns null and the check throws.
		if(other.transform.name != "cake plate" )//condition added not to trash cake plate
		if(other.GetComponent<ItemSpecifications>().isCooked || other.GetComponent<ItemSpecifications>().isBurned || other.GetComponent<ItemSpecifications>().isPlate 
			|| other.GetComponent<ItemSpecifications>().isEspetadaPlate )
			{
				transform.GetComponent<Image>().sprite = openTrashLid;
				// isTrigger is what checkIfTriggerThenTrashItem reads when the item is dropped.
				isTrigger = true;
			}
	}
	public void OnTriggerExit2D(Collider2D other) 
	{
		if(other.transform.name != "cake plate" )//condition added not to trash cake plate
		if(other.GetComponent<ItemSpecifications>().isCooked || other.GetComponent<ItemSpecifications>().isBurned || other.GetComponent<ItemSpecifications>().isPlate
			|| other.GetComponent<ItemSpecifications>().isEspetadaPlate)
			{
				transform.GetComponent<Image>().sprite = closeTrashLid;
				isTrigger = false;
			}
	}
	public void checkIfTriggerThenTrashItem(GameObject dropedItem)
	{
		if(isTrigger)
		{
			// GameManager gets 3 when the drop is trashed and 4 when the item goes back.
			gameManager.setTriggerFlag = 3;
			trashItem(dropedItem);
		}
		else
		{
			gameManager.setTriggerFlag = 4;
			gameManager.placeItemOnOriginalPlcaeGM(dropedItem);
		}
	}
	public void trashItem(GameObject trashedItem)
	{
		isTrigger = false;
		if(trashedItem.GetComponent<ItemSpecifications>().isPlate ||	trashedItem.GetComponent<ItemSpecifications>().isEspetadaPlate)
		{
			
			// The plate's tag must be an integer string, as it is parsed for both calls; otherwise
			// int.Parse throws.
			gameManager.doChangesOnPlateGM(int.Parse(trashedItem.tag));
			gameManager.doOffTrayGM(int.Parse(trashedItem.tag));
		}
		if(isSoundOn)
		{
			trashSource.PlayOneShot(trashSound,1);
		}
		if(trashedItem.GetComponent<ItemSpecifications>().isSteak)
		{
			// Setting these flags ends the matching Totorial trash loops.
			PlayerPrefs.SetInt(Constants.steakBurnTotrial,1);
		}
		if(trashedItem.GetComponent<ItemSpecifications>().isVegetable)
		{
			PlayerPrefs.SetInt(Constants.vegiBurnTotrial,1);
		}
		cutCoinsAndRunAnimation();
		gameManager.trashItemGM(trashedItem);
		// The flag is set before doChangesOnGrillGM is called, so that call sees it as true.
		trashedItem.GetComponent<ItemSpecifications>().canDoChangesOnStove=true;
		gameManager.doChangesOnGrillGM(trashedItem);
		if(trashedItem.GetComponent<ItemSpecifications>().isBowl)
		{
			gameManager.ricePlacedShowRiceBowlGM();
		}
		StartCoroutine(closeTrashCover(0.3f));
	}
	public void cutCoinsAndRunAnimation()
	{
		//cutting coins
		int coins = PlayerPrefs.GetInt(Constants.totalCoins, 0);
		// The total is not floored here: with 3 coins saved and a trashedCoins of 5, -2 is saved.
		coins = coins - Constants.trashedCoins;
		PlayerPrefs.SetInt(Constants.totalCoins, coins);
		gameManager.showCoinsGm();

		//running coins animation
		transform.GetChild(0).gameObject.SetActive(true);
		Animation anims = transform.GetChild(0).gameObject.GetComponent<Animation>();
		string textAnim = anims [this.transform.GetChild(0).name].name;
		anims.Play(textAnim);

	}
	public void doOffAnimText()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}
	IEnumerator closeTrashCover(float time)
	{
		yield return new WaitForSeconds (time);

		this.transform.GetComponent<Image> ().sprite = closeTrashLid;
		StopCoroutine ("closeTrashCover");
	}
	// Update is called once per frame
	void Update ()
	{

	}

}
