/*
 * Drives a consent popup: a saved flag starts at 0, accepting swaps which buttons show, and OK
 * hides the popup and saves the flag as 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GDRPPopupCallbacks : MonoBehaviour {
	public GameObject AccetptButton;
	public GameObject AfterAccetpt;
	public GameObject OkButton;
	public GameObject AfterOk;

	public void Start()
	{
		// Only seeds the flag when it is missing, so a 1 saved by an earlier OK survives restarts.
		if (!PlayerPrefs.HasKey("GDRPEnable"))
		{
			PlayerPrefs.SetInt("GDRPEnable",0);
		}
	}
	public void OnPrivacyButtonClicked()
	{
		Application.OpenURL("https://brilalio.wordpress.com/privacy-policy");
	}

	public void AcceptedButtonClicked()
	{
		AccetptButton.SetActive(false);
		AfterAccetpt.SetActive(true);
		OkButton.SetActive(false);
		AfterOk.SetActive(true);
	}
	public void OnOkButtonClicked()
	{
		this.gameObject.SetActive(false);
		PlayerPrefs.SetInt("GDRPEnable",1);
	}
}
