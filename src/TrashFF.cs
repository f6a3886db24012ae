/*
 * Handles the trash bin. A cooked, burned or plate item entering its trigger opens the lid and
 * sets isTrashTrigger, and the same item leaving closes the lid. checkIfTrashItemThenTrash uses
 * that flag to decide what to do. If the flag is set, it charges a coin penalty, flashes the
 * gold-cut text, asks FFGameManager to trash the item and reset its plate or stove slot, and
 * reports 3. Otherwise it reports 4.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TrashFF : MonoBehaviour {

    public FFGameManager ffGameManager;
    public GameObject trashedItemDelete;
    public GameObject goldCut;
    public Sprite[] trashLids;
    public bool isTrashTrigger;
    public AudioClip itemPlaceSound;
    public AudioSource itemPlaceSource;
    public bool isSoundOn;

    // Use this for initialization
    void Start () {

        int getSoundValue = PlayerPrefs.GetInt(Constants.soundSource, 1);
        if (getSoundValue == 1)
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
        // Any other collider must carry ItemSpecificationsFF, or the lookup returns null and the
        // property read throws.
        if (other.transform.name != "cake plate")
        {
            if ((other.GetComponent<ItemSpecificationsFF>().isCooked) || (other.GetComponent<ItemSpecificationsFF>().isBurned) || other.GetComponent<ItemSpecificationsFF>().isPlate)
            {
                transform.GetComponent<Image>().sprite = trashLids[0];
                isTrashTrigger = true;
            }
        }
    }
    IEnumerator Stop()
    {
        yield return new WaitForSeconds(.7f);

        // Zero alpha hides the text once the 0.7-second flash ends, and TransitionAlpha is
        // switched off until the next trash.
        goldCut.GetComponent<Text>().color = new Color(1, 0, 0, 0);
        goldCut.GetComponent<TransitionAlpha>().enabled = false;
        StopCoroutine("Stop");

    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name != "cake plate")
        {
            if ((other.GetComponent<ItemSpecificationsFF>().isCooked) || (other.GetComponent<ItemSpecificationsFF>().isBurned) || other.GetComponent<ItemSpecificationsFF>().isPlate)
            {
                transform.GetComponent<Image>().sprite = trashLids[1];
                isTrashTrigger = false;
            }
        }
    }

    public void checkIfTrashItemThenTrash(GameObject trashedItem)
    {
        if (isTrashTrigger == true)
        {
            // Clearing the flag first means a second call without a new trigger entry goes to the
            // else branch.
            isTrashTrigger = false;
            trashedItemDelete = trashedItem;
            if (isSoundOn)
            {
                itemPlaceSource.PlayOneShot(itemPlaceSound, 1f);
            }
            int totalCoinsTemp = PlayerPrefs.GetInt(Constants.totalCoinsFF, 0);
            // Example: 100 stored coins minus a trashedCoins of 10 leaves 90. The value is written
            // back before showCoinsGm refreshes the label.
            totalCoinsTemp -= Constants.trashedCoins;
            PlayerPrefs.SetInt(Constants.totalCoinsFF, totalCoinsTemp);
            ffGameManager.showCoinsGm();

            goldCut.SetActive(true);
            goldCut.GetComponent<Text>().color = new Color(1, 0, 0, 1);
            goldCut.GetComponent<TransitionAlpha>().enabled = true;
            StartCoroutine("Stop");

            ffGameManager.trashItemGM(trashedItem);
            // Resets the lid to the closed sprite after 0.5 seconds, because the flag was already
            // cleared above.
            StartCoroutine(waitForDelete(.5f));
            ffGameManager.setTriggerOfGameManager = 3;

            if (trashedItem.GetComponent<ItemSpecificationsFF>().isPlate == true)
            {

                // A plate's tag must be an integer string, or int.Parse throws.
                ffGameManager.doChangesOnPlateGM(int.Parse(trashedItem.tag));
            }

            if ((trashedItem.GetComponent<ItemSpecificationsFF>().isPatty == true) || (trashedItem.GetComponent<ItemSpecificationsFF>().isSausage == true))
            {
                trashedItem.GetComponent<ItemSpecificationsFF>().canDoChangesOnGrill = true;
                ffGameManager.doChangesOnStoveGM(trashedItem);

            }
        }
        else
        {
            ffGameManager.setTriggerOfGameManager = 4;
        }
    }
    IEnumerator waitForDelete(float time)
    {
        yield return new WaitForSeconds(time);
        transform.GetComponent<Image>().sprite = trashLids[1];
        StopCoroutine("waitForDelete");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
