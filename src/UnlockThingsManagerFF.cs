using UnityEngine;
using LitJson;

/// <summary>
/// Which orders and item sources the player has reached.
/// </summary>
public class UnlockThingsManagerFF : MonoBehaviour {

	public FFGameManager ffGameManager;
	public bool isEverythingUnlocked;

	/// <summary>
	/// The orders are sorted by level, so the ones open at the played level are the first ones.
	/// </summary>
	public void assignRandomnumberToGameManager()
	{
		JsonData orders = JsonDataHandler.orderDataFF["Orders List"];
		int openOrders = 0;
		while (openOrders < orders.Count && (int)orders[openOrders]["Level"] <= ffGameManager.currentLevel)
		{
			openOrders++;
		}
		ffGameManager.randomNumberForSelectOrder = openOrders;
	}

	/// <summary>
	/// Hides the item sources of the levels not reached yet, unless everything was bought.
	/// </summary>
	public void checkIfThingsAreUnlocked()
	{
		if (isEverythingUnlocked)
		{
			return;
		}
		GameObject[] levels = ffGameManager.levelManagerFF.levels;
		for (int i = PlayerPrefs.GetInt (Constants.currentLevelFF, 0) + 1; i < levels.Length; i++)
		{
			foreach (GameObject item in levels[i].GetComponent<LevelFF> ().itemsForUnlock)
			{
				item.SetActive (false);
			}
		}
	}

	public void unlockEveryThing()
	{
		isEverythingUnlocked = true;
		foreach (GameObject level in ffGameManager.levelManagerFF.levels)
		{
			level.GetComponent<LevelFF> ().unlockItem ();
		}
	}
}
