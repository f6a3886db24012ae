/*
 * Draws the customer counter: child 1 holds the current number, child 2 the "/total" text and
 * child 0 an icon.
 */
using UnityEngine;
using UnityEngine.UI;
public class CustomersCount : MonoBehaviour 
{
	public UiManager uiManager;
	public int totalCutomers;

	void Start () 
	{
	}

	public void setTotalCustomers(int totalCutomersGM)
	{
		totalCutomers = totalCutomersGM;
		this.gameObject.transform.GetChild(2).GetComponent<Text>().text = "/" + totalCutomers.ToString();
	}

	public	void upDateCustomer(int customerNumber)
	{
		this.gameObject.transform.GetChild(1).GetComponent<Text>().text = customerNumber.ToString();
	}

	public void updateCutomerIcon(int numberForAppearanceOfCutomers){
		// The icon comes from a Resources sprite named "c" plus the number, so 3 loads "c3".
		transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("c"+ numberForAppearanceOfCutomers.ToString());
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
