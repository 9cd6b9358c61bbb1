/*
 * Each frame, measures this object's distance to its target and sets the static IsNearTarget flag
 * only when that distance and the second, third and fourth sensors' static distances are all
 * within 1.1 units.
 */
using UnityEngine;

public class ProximityGate : MonoBehaviour {

    public static bool IsNearTarget;
    public static float DistanceToTarget;
    public Transform target;

	// Use this for initialization
	void Start () {
        IsNearTarget = false;
    }
	
	// Update is called once per frame
	void Update () {
        DistanceToTarget = Vector3.Distance(transform.position, target.position);
        // The other sensors write their distances in their own Update, so the values read here may
        // be a frame old, depending on script order.
        if(DistanceToTarget <= 1.1f && SecondDistanceSensor.SecondDistance <= 1.1f && ThirdDistanceSensor.ThirdDistance <= 1.1f && FourthDistanceSensor.FourthDistance <= 1.1f)
        {
            IsNearTarget = true;
        }
        else
        {
            IsNearTarget = false;
        }
    }
}
