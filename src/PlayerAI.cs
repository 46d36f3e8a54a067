/*
 * Moves an object in a loop along waypoints. At Start it collects the waypoints from the children
 * of a parent transform, in hierarchy order. Each frame it turns to face the current target and
 * moves toward it, then switches to the next waypoint once it is within one unit.
 */
using UnityEngine;

public class PlayerAI : MonoBehaviour {

    public float distance;
    public Transform wayPointParents;
    public Transform[] wayPoints;
    public Transform targetWp;
    public int TargetWaypointIndex;
    /// <summary>
    /// Movement speed in world units per second, because Update multiplies it by Time.deltaTime.
    /// </summary>
    public float moveS = 10.0f;
    public float rotateS = 80.0f;

    void Start () {

        Getwaypoint();

        // The parent needs at least one child, or indexing wayPoints fails here.
        targetWp = wayPoints[TargetWaypointIndex];

    }
	
	// Update is called once per frame
	void Update () {
       
        followWayPoints();

    }


    void followWayPoints()
    {
        distance = Vector3.Distance(transform.position, wayPoints[TargetWaypointIndex].position);

        // Within one unit, the object stops for this frame and only switches target. It moves on
        // the next frame.
        if (distance > 1)
        {
            Vector3 Direction = (targetWp.position - transform.position).normalized;
           
            transform.rotation = Quaternion.LookRotation(Direction);
            transform.Translate(Direction * moveS * Time.deltaTime, Space.World);
        }
        else
        {
            TargetWaypointIndex++;

            // Wraps around after the last point. With 4 waypoints, index 3 becomes 4, which equals
            // Length, so it resets to 0.
            if (TargetWaypointIndex == wayPoints.Length)
            {
                TargetWaypointIndex = 0;
            }
            targetWp = wayPoints[TargetWaypointIndex];
        }
       
    }

    void Getwaypoint()
    {
        int totalWayPoints = wayPointParents.childCount;
        wayPoints = new Transform[totalWayPoints];

        for (int i = 0; i < wayPoints.Length; i++)
        {
            wayPoints[i] = wayPointParents.GetChild(i);
        }
    }
}
