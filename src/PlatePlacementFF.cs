using UnityEngine;

/// <summary>
/// One plate spot on the counter: the plate on it and the bun on that plate. LockManager unlocks it.
/// </summary>
public class PlatePlacementFF : MonoBehaviour {

	public bool itemUnlock;
	public GameObject plate;
	public GameObject bun;
}
