using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Drags a placed item: while isMoveable it follows the pointer, and on release it is handed to the game manager's drop
/// chain. positionObject is the spot it goes back to.
/// </summary>
public class ItemDragFF : MonoBehaviour, IDragHandler, IEndDragHandler {

	public bool isMoveable;
	public GameObject cloneObject;
	public GameObject parent;
	public GameObject positionObject;
	public Camera camera;
	public TableManagerFF tableManagerFF;

	public void OnDrag(PointerEventData eventData)
	{
		if (isMoveable)
		{
			Vector3 pointer = camera.ScreenToWorldPoint (eventData.position);
			transform.position = new Vector3 (pointer.x, pointer.y, transform.position.z);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (isMoveable)
		{
			tableManagerFF.ffGameManager.itemHasBeenDropedGM (cloneObject);
		}
	}
}
