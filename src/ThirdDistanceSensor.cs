using UnityEngine;

public class ThirdDistanceSensor : MonoBehaviour {

    /// <summary>
    /// Static, so only one ThirdDistanceSensor should exist; ProximityGate reads this value.
    /// </summary>
    public static float ThirdDistance;
    public Transform target;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        ThirdDistance = Vector3.Distance(transform.position, target.position);
    }
}
