/*
 * Cooks one patty or sausage at a time on a grill slot. An item handed over loses its tap script,
 * is parented to the grill and gets a transparent copy showing the cooked image, plus a smoke
 * effect, and a per-second coroutine fades in the item's first child until its count reaches zero.
 * The item then takes the cooked sprite and a drag script, and a second timer burns it if cookFlag
 * is still set when that timer ends. isFilled and cookFlag hold the grill's state; with the grill
 * manager's auto-trash on, a burned item is sent to the trash and destroyed, which frees the
 * grill.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
public class GrillFF : MonoBehaviour
{
	public GrillManagerFF grillManagerFF;
	public TableManagerFF tableManagerFF;
	public GameObject cloneChild;
	public GameObject smokeClone;
	public GameObject parentForDragItem;
	public GameObject trash;
	public GameObject itemOnGrillForCook;
	public Camera grillCamera;
	public float opacityRatioTochangeImage;
	/// <summary>
	/// True from the moment the item is cooked until it is burned or auto-trashed; waitForPick only
	/// burns while it is still set.
	/// </summary>
	public bool cookFlag;
	public bool isSausageGrill;
	public bool isPattyGrill;
	/// <summary>
	/// Set when an item is placed and cleared again only by auto-trash here.
	/// </summary>
	public bool isFilled;
	public bool itemUnlock;
	/// <summary>
	/// Kept so auto-trash can stop the pick and cook timers while they may still be running.
	/// </summary>
	public Coroutine pickCourotine;
	public Coroutine cookCoroutine;
	public AudioClip grillSound;
	public AudioClip cookSound;
	public AudioClip burnSound;
	public AudioSource  grillSource;
	public bool isSoundOn;


	void Start()
	{
		

		// Sound defaults to on (1) when no setting has been saved.
		int soundState = PlayerPrefs.GetInt(Constants.soundSource,1);
		if(soundState==1)
		{
			isSoundOn=true;

		}
		else
		{
			isSoundOn=false;

		}
	}

	public FFGameManager ffGameManager;
	//this handle the placemnet fo patty on grill trhough game manager
	public void placePattyOnGrill(GameObject patty)
	{
		
		itemOnGrillForCook = patty;
		furtherWorkingforCook ();
	}

	public void placeSausageOnGrill(GameObject sausage)
	{
		itemOnGrillForCook = sausage;
		furtherWorkingforCook ();
	}

	public void furtherWorkingforCook()
	{
		// Removing the tap script keeps a tap on an item already on the grill from placing it
		// again.
		Destroy (itemOnGrillForCook.GetComponent<TappingOnItemFF> ());
		isFilled = true;
		cookFlag = false;
		opacityRatioTochangeImage = 0.0f;
		transform.GetChild(0).gameObject.SetActive(true);
		if (isSoundOn)
		{
			grillSource.PlayOneShot (grillSound, 1.0f);
		}
		itemOnGrillForCook.transform.position = transform.position;
		itemOnGrillForCook.transform.SetParent (transform);

		// Instantiate copies the item with its current children; the copy is made a child of the
		// item and shows the cooked image, starting fully transparent.
		cloneChild = Instantiate (itemOnGrillForCook, itemOnGrillForCook.transform.position, Quaternion.identity);
		// Destroy waits for the end of the frame, so the copy still holds the tap script.
		Destroy (cloneChild.GetComponent<TappingOnItemFF> ());
		cloneChild.transform.SetParent (itemOnGrillForCook.transform);
		cloneChild.transform.localScale = new Vector3 (1, 1, 1);

		cloneChild.GetComponent<Image> ().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF> ().cookImage;
		cloneChild.GetComponent<Image> ().color = new Color (255.0f, 255.0f, 255.0f,0.0f);
		// The smoke template is switched on only for the copy, so the copy starts active while the
		// template stays hidden under the grill.
		transform.GetChild (4).gameObject.SetActive (true);
		smokeClone = Instantiate (transform.GetChild (4).gameObject, transform.GetChild (4).transform.position,Quaternion.identity);
		transform.GetChild (4).gameObject.SetActive (false);
		smokeClone.transform.SetParent (itemOnGrillForCook.transform);
		cloneChild.GetComponent<Image> ().SetNativeSize ();

		itemOnGrillForCook.transform.localScale = new Vector3 (1, 1, 1);
		// The handle is kept so doAutoTrashIfOn can stop this coroutine.
		cookCoroutine=StartCoroutine (cookItem (Constants.cookingfTimeOfSteak));

	}

	public void itemIsCooked()
	{
		itemOnGrillForCook.GetComponent<Image> ().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF> ().cookImage;
		itemOnGrillForCook.transform.GetChild (0).GetComponent<Image> ().enabled = false;
		itemOnGrillForCook.GetComponent<ItemSpecificationsFF> ().isCooked = true;
		addItemDrageScript ();

		Animation anim = itemOnGrillForCook.GetComponent<Animation> ();
		// The item's Animation must hold a clip named after this grill object, since the grill's
		// own name selects the clip.
		string animName =anim[this.transform.name].name;
		anim.Play(animName);
		cookFlag = true;

		if (isSoundOn)
		{
			grillSource.PlayOneShot (cookSound, 1.0f);
		}

		// The drop-on-plate hint under child 1 is shown only on the first cooked item ever, then
		// hidden after two seconds.
		if (PlayerPrefs.GetInt (Constants.pattyCookedDropOnPlate, 0) == 0) 
		{
			PlayerPrefs.SetInt (Constants.pattyCookedDropOnPlate,1);
			transform.GetChild(1).gameObject.SetActive(true);

			StartCoroutine (doOffDialogue(2.0f));

		}
		// The item burns if cookFlag is still set when this pick time ends.
		pickCourotine= StartCoroutine (waitForPick(Constants.pickTimeOfSteak));

	}

	public void BurnItem()
	{


		// The cooking smoke is replaced by the burn smoke from child 5, cloned the same way as in
		// furtherWorkingforCook.
		Destroy (smokeClone);
		itemOnGrillForCook.GetComponent<ItemSpecificationsFF> ().isCooked = false;
		itemOnGrillForCook.GetComponent<ItemSpecificationsFF> ().isBurned = true;
		itemOnGrillForCook.GetComponent<Image> ().sprite = itemOnGrillForCook.GetComponent<ItemSpecificationsFF> ().burnImage;

		transform.GetChild(5).gameObject.SetActive(true);
		smokeClone = Instantiate (transform.GetChild (5).gameObject, transform.GetChild (5).transform.position,Quaternion.identity);
		transform.GetChild (5).gameObject.SetActive (false);
		smokeClone.transform.SetParent (itemOnGrillForCook.transform);
		doAutoTrashIfOn();
		if (isSoundOn)
		{
			grillSource.PlayOneShot (burnSound, 1.0f);

		}
	}

	/// <summary>
	/// Changes the opacity of image.
	/// </summary>
	/// <param name="time">Time.</param>

	public void changeOpacityOfImage(float time)
	{
		// The step is 75 divided by the remaining seconds, so it grows as time counts down.
		// Starting at 3 seconds, the total reaches 25, 62.5 and 137.5, giving alpha about 0.10,
		// 0.25 and 0.54.
		float dividind = 75 / time;
		opacityRatioTochangeImage = opacityRatioTochangeImage + dividind;

		Color temp = itemOnGrillForCook.transform.GetChild (0).GetComponent<Image> ().color;
		dividind = opacityRatioTochangeImage / 255;
		temp.a = dividind;
		itemOnGrillForCook.transform.GetChild (0).GetComponent<Image> ().color = temp;
	}
 

	/// <summary>
	/// Adds the item drage script to cooked item.this function is used to drag the cooked item from grill
	/// </summary>

	public void addItemDrageScript()
	{
		// SP holds the drag hints shown: 1 for the sausage hint, 2 for the patty hint, 3 for both.
		// Each hint is shown once.
		if (PlayerPrefs.GetInt("SP") < 3)
		{
			if (itemOnGrillForCook.transform.name.Contains("Sausage") && (PlayerPrefs.GetInt("SP") & 1) == 0)
			{
				ffGameManager.sasuageHand.SetActive(true);
				ffGameManager.sasuageHand.GetComponent<Image>().enabled = true;
				ffGameManager.sasuageHand.GetComponent<TransitionMove>().playForward();
				PlayerPrefs.SetInt("SP", PlayerPrefs.GetInt("SP") | 1);
			}
			else if (itemOnGrillForCook.transform.name.Contains("Patty") && (PlayerPrefs.GetInt("SP") & 2) == 0)
			{
				ffGameManager.pattyHand.SetActive(true);
				ffGameManager.pattyHand.GetComponent<Image>().enabled = true;
				ffGameManager.pattyHand.GetComponent<TransitionMove>().playForward();
				PlayerPrefs.SetInt("SP", PlayerPrefs.GetInt("SP") | 2);
			}
		}

		// The drag script is wired to this grill and the drag parent; the item leaves the grill's
		// transform here.
		itemOnGrillForCook.AddComponent<ItemDragFF> ();
		itemOnGrillForCook.GetComponent<ItemDragFF>().isMoveable = true;
		itemOnGrillForCook.GetComponent<ItemDragFF> ().cloneObject = itemOnGrillForCook;
		itemOnGrillForCook.GetComponent<ItemDragFF> ().parent = parentForDragItem;
		itemOnGrillForCook.transform.SetParent (parentForDragItem.transform);
		itemOnGrillForCook.GetComponent<ItemDragFF> ().camera = grillCamera;
		itemOnGrillForCook.GetComponent<ItemDragFF> ().positionObject = gameObject;
		itemOnGrillForCook.GetComponent<ItemDragFF> ().tableManagerFF = tableManagerFF;

	}

	/// <summary>
	/// Dos the auto trash if on.use to set the thing smoothly and tell traSH HANDLER ITEM BEEN brunt and disposed  off. 
	/// </summary>

	public void doAutoTrashIfOn()
	{
		if (grillManagerFF.isAutoTrash && itemOnGrillForCook.GetComponent<ItemSpecificationsFF>().isBurned)
		{
			transform.GetChild (0).gameObject.SetActive (false);
			// The tween takes 0.3 s and deletion waits 0.5 s, so the item reaches the trash before
			// it is destroyed.
			LeanTween.move (itemOnGrillForCook, trash.transform.position, 0.3f);
			trash.GetComponent<Image> ().sprite = trash.GetComponent<TrashFF>().trashLids[0];
			// When called from BurnItem inside waitForPick, cookFlag is still true, so both stored
			// timers are stopped.
			if(cookFlag)
			{
				StopCoroutine (pickCourotine);
				StopCoroutine (cookCoroutine);
			}
			cookFlag = false;
			// Clearing isFilled frees the grill at once, before the burned item is destroyed.
			isFilled = false;
			StartCoroutine (waitForAutoTrashItemDelete(0.5f));
		}

	}
	//corountines used in this script
	#region CoRoutines



	IEnumerator cookItem(float time)
	{
		while (true)
		{
			// The opacity step runs before the zero check, so each second both fades the image and
			// counts down.
			changeOpacityOfImage (time);  // only for the indiation of cooking
			if (time == 0)
			{
				itemIsCooked ();
				
				break;
			}
			yield return new WaitForSeconds (1);
			time--;
		}
		StopCoroutine ("cookItem");
	}




	IEnumerator waitForPick(float time)
	{
		yield return new WaitForSeconds (time);
		if (cookFlag && itemOnGrillForCook != null)
		{
            BurnItem();
            // Without auto-trash the burned item stays on the grill, and clearing cookFlag keeps
            // the burn from repeating.
            cookFlag = false;
		}
		StopCoroutine ("waitForPick");
	}

	IEnumerator waitForAutoTrashItemDelete(float time)
	{
		// The burned item is kept here, as a new item may be placed on the freed grill meanwhile.
		GameObject burnedItem = itemOnGrillForCook;
		yield return new WaitForSeconds (time);
		Destroy (burnedItem);
		// The second trash sprite is set only after the burned item has been destroyed.
		trash.GetComponent<Image> ().sprite = trash.GetComponent<TrashFF>().trashLids[1];
		StopCoroutine ("waitForAutoTrashItemDelete");
	}

	/// <summary>
	/// to off the dialogue which is placed in child for on board dialogue
	/// </summary>
	IEnumerator doOffDialogue(float time)
	{
		yield return new WaitForSeconds (time);
		transform.GetChild(1).gameObject.SetActive(false);

		StopCoroutine ("doOffDialogue");
	}
	# endregion
	void Update () 
	{
		
	}
}
