using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hint hands of the fast-food kitchen that are not tied to a grill.
/// </summary>
public class TotrialFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public GameObject burgerHand;

	/// <summary>
	/// The first plate ever shows the burger hint, once, the way GrillFF shows its drag hints.
	/// </summary>
	public void tappedOnPlateStartTotOfBurger()
	{
		if (PlayerPrefs.GetInt (Constants.burgerTotrial, 0) == 0)
		{
			PlayerPrefs.SetInt (Constants.burgerTotrial, 1);
			burgerHand.SetActive (true);
			burgerHand.GetComponent<Image> ().enabled = true;
			burgerHand.GetComponent<TransitionMove> ().playForward ();
		}
	}
}
