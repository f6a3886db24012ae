using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class FriesFF : MonoBehaviour, IPointerClickHandler
{
	public FFGameManager ffGameManager;
	public float opacityOfImageChange;
	public Sprite[] fries;
	public bool isCooking;

	public AudioClip itemPlaceSound;
	public AudioClip cookedFries;
	public AudioSource  itemPlaceSource;

	public bool isSoundOn;


	void Start()
	{

		// Child 1 is the idle fryer image; child 2 and 3 show the cooking state, and child 4 is
		// the tutorial hint.
		transform.GetChild(1).GetComponent<Image>().enabled = true;


		int soundState = PlayerPrefs.GetInt(Constants.soundSource,1);
		if(soundState==1)
		{
			isSoundOn=true;

		}
		else
		{
			isSoundOn=false;

		}
		if (PlayerPrefs.GetInt(Constants.tappedOnFryer,0)==1)
		{
			transform.GetChild(4).gameObject.SetActive (false);

		}
	}

	/// <summary>
	/// Raises the pointer click event.
	/// </summary>
	/// <param name="eventData">Event data.</param>

	public void OnPointerClick(PointerEventData eventData)
	{
		// A second tap during cooking is ignored, and cooking only starts if the table has room
		// for fries.
		if(!isCooking&&ffGameManager.canCookFriesGM())
		{
			if (isSoundOn)
			{
				itemPlaceSource.PlayOneShot (itemPlaceSound, 1.0f);
			}
			isCooking = true;
			opacityOfImageChange = 0;
			transform.GetChild (1).GetComponent<Image> ().enabled = false;
			transform.GetChild (2).GetComponent<Image> ().enabled = true;
            transform.GetChild (3).gameObject.SetActive(true);

			tappedOnItems ();
			GetComponent<TransitionScale> ().enabled = false;
			StartCoroutine (startFriesCooking(Constants.cookingfTimeOfFries));
			Invoke ("RemoveGuide", 1.5f);
		}
	}
	void RemoveGuide()
	{
		// With no stored key GetInt returns 0, so the guide is hidden only once, after the first
		// fryer tap.
		if (PlayerPrefs.GetInt ("TComplete") == 0) 
		{
			GuideController.Instance.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("TComplete", 1);
		}
	}
	/// <summary>
	/// Firiesthis instance cooked.
	/// </summary>

	public void firesCooked()
	{
		if(isSoundOn)
		{

			itemPlaceSource.PlayOneShot (cookedFries, 1.0f);
		}

		// Color takes values from 0 to 1, so 255 clamps to full white; only the zero alpha
		// matters, hiding the cook overlay again.
		transform.GetChild (0).GetChild (0).GetComponent<Image> ().color = new Color (255, 255, 255, 0);

		transform.GetChild (0).GetComponent<Image> ().sprite = fries [1];
		ffGameManager.friesCookedGM ();
	}

	/// <summary>
	/// Friesthis instance placed. to placed freis on plate well that initializations
	/// </summary>

	public void friesPlaced()
	{
		
		transform.GetChild(1).GetComponent<Image>().enabled = true;
		transform.GetChild (2).GetComponent<Image> ().enabled = false;
		transform.GetChild (3).gameObject.SetActive (false);

		transform.GetChild (0).GetComponent<Image> ().sprite = fries [0];
		isCooking = false;
		GetComponent<TransitionScale> ().enabled = true;

	}

	/// <summary>
	/// Changes the opcity of cook image.increment in oPacity deending upon time
	/// </summary>

	public void changeOpcityOfCookImage()
	{
		// Each second alpha grows by 0.1, so the overlay is fully opaque after 10 ticks.
		opacityOfImageChange += 0.1f;
		Color temp = transform.GetChild(0).GetChild(0).GetComponent<Image>().color;
		temp.a = opacityOfImageChange;
		transform.GetChild(0).GetChild(0).GetComponent<Image>().color = temp;

	}

	/// <summary>
	/// Tappeds the on items.this function is used to when tutorial is been playeed that time to dis abled when player
	/// play that.
	/// </summary>
	public void tappedOnItems()
	{
		if(PlayerPrefs.GetInt(Constants.tappedOnFryer,0)==0)
		{
			PlayerPrefs.SetInt (Constants.tappedOnFryer,1);
			transform.GetChild(4).gameObject.SetActive (false);

		}
	}
	/// <summary>
	/// The loop runs time + 1 ticks, one second apart; time must be a whole number of seconds, or
	/// it never reaches exactly 0 and cooking never ends.
	/// </summary>
	IEnumerator startFriesCooking(float time)
	{
		while (true)
		{
			changeOpcityOfCookImage ();  // only for the indiation of cooking
			if (time == 0)
			{
				firesCooked ();
				break;
			}
			yield return new WaitForSeconds (1);
			time--;
		}
		StopCoroutine ("startFriesCooking");
	}


	void Update () 
	{
		
	}
}
