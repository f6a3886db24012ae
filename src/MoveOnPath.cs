/*
 * Moves a truck one waypoint per hop. OnLevelClicked records the target stop and plays the truck's
 * first TransitionMove. Each TransitionComplete call then retargets that tween to the next
 * waypoint and replays it until stopPoint reaches endPoint.
 */
using UnityEngine;
public class MoveOnPath : MonoBehaviour
{
    public GameObject truck;
    public Transform[] wayPoints;
    public int nextWayPoint;
    public int currentPosition;
    public int endPoint;
    public int stopPoint;

    // Use this for initialization
    void Start () {
      
        

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void TruckOnEndPosition() {

    }
    public void OnLevelClicked(int levelNumber) {
        endPoint = levelNumber;
        TransitionMove tween = truck.GetComponents<TransitionMove>()[0];
               tween.playForward();
    }
    public void TransitionComplete() {
        // With stopPoint 0 and endPoint 2, two calls move to waypoints 1 and then 2, and a third
        // call does nothing. The Vector3 positions are cut to Vector2, which drops z.
        if (endPoint > stopPoint) {
            stopPoint++;
            TransitionMove tween = truck.GetComponents<TransitionMove>()[0];
            tween.from = truck.transform.localPosition;
            tween.to = wayPoints[stopPoint].localPosition;
            print("ok");
            currentPosition = stopPoint;
            OnLevelClicked(endPoint);
        }
        
    }
}
