using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The drink machine: each glass spot gets a glass that fills over whole seconds; a full glass is offered to be taken.
/// </summary>
public class ColdDrinkManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject[] glassPlaces;
	public GameObject glass;

	void Start()
	{
		for (int i = 0; i < glassPlaces.Length; i++)
		{
			placeOtherGlassForFilledCDM (i);
		}
	}

	public void placeOtherGlassForFilledCDM(int glassNumber)
	{
		GameObject newGlass = Instantiate (glass, glassPlaces[glassNumber].transform.position, Quaternion.identity);
		newGlass.transform.SetParent (glassPlaces[glassNumber].transform);
		newGlass.SetActive (true);
		newGlass.tag = glassNumber.ToString ();
		StartCoroutine (fillGlass (newGlass, Constants.fillingTimeOfGlass));
	}

	/// <summary>
	/// Child 0 of the glass is the drink, rising a step each second; time must be whole seconds to reach 0.
	/// </summary>
	IEnumerator fillGlass(GameObject newGlass, float time)
	{
		float fillingTime = time;
		while (true)
		{
			newGlass.transform.GetChild (0).GetComponent<Image> ().fillAmount = 1 - time / fillingTime;
			if (time == 0)
			{
				ffGameManager.PickItemFromColdDrinkGM (newGlass);
				break;
			}
			yield return new WaitForSeconds (1);
			time--;
		}
	}
}
