/*
 * Small helpers that freeze game time or hide this object or its parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class MISC : MonoBehaviour 
{
	void Start () 
	{
	}
	public void pauseGame(){
		Time.timeScale = 0;
	}
	public void doOffBlackImage()
	{
		transform.parent.gameObject.SetActive(false);
	}
	public void doOffTrashTextImage()
	{
		transform.gameObject.SetActive(false);
	}
	public void hidITeself()
	{
		transform.gameObject.SetActive(false);
	}
	public void doOffBlackImageOfPurchaseDialogue()
	{
		transform.parent.gameObject.SetActive(false);
		// These children stay hidden in the hierarchy until the parent is shown again.
		transform.GetChild(1).gameObject.SetActive(true);
		transform.GetChild(2).gameObject.SetActive(true);
	}
	void Update () 
	{
	}
}
