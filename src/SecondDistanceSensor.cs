using UnityEngine;

public class SecondDistanceSensor : MonoBehaviour {

    /// <summary>
    /// Static, so only one SecondDistanceSensor should exist; ProximityGate reads this value.
    /// </summary>
    public static float SecondDistance;
    public Transform target;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        SecondDistance = Vector3.Distance(transform.position, target.position);
    }
}
