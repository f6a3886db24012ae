/*
 * Shows the customer counter on child Text labels: the served number on child 2 and "/total" on
 * child 3. It also swaps the icon on child 0 for the Resources sprite named "c" plus the given
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomersCountFF : MonoBehaviour {

    public UiManagerFF uiManagerff;
    public int totalCutomers;

    // Use this for initialization
    void Start () {
	
	}

    public void setTotalCustomers(int totalCutomersGM)
    {
        totalCutomers = totalCutomersGM;
       transform.GetChild(3).GetComponent<Text>().text = "/" + totalCutomers.ToString();
    }

    public void upDateCustomer(int customerNumber)
    {
        transform.GetChild(2).GetComponent<Text>().text = customerNumber.ToString();

    }

    public void updateCutomerIcon(int numberForAppearanceOfCutomers)
    {
        transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("c"+numberForAppearanceOfCutomers.ToString());
    }
    void Update()
    {

    }
}
