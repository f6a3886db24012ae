using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Sits on a source box (plates, buns, patties, sausages): a tap clones the box's item and hands the clone to the game
/// manager, which places it or drops it.
/// </summary>
public class TappingOnItemFF : MonoBehaviour, IPointerClickHandler {

	public FFGameManager ffGameManager;

	public void OnPointerClick(PointerEventData eventData)
	{
		GameObject cloneOfItem = Instantiate (gameObject, transform.position, Quaternion.identity);
		cloneOfItem.transform.SetParent (transform.parent);
		ffGameManager.tappedOnItemGM (cloneOfItem);
	}
}
