using UnityEngine;

public class FourthDistanceSensor : MonoBehaviour {

    /// <summary>
    /// Static, so only one FourthDistanceSensor should exist; ProximityGate reads this value.
    /// </summary>
    public static float FourthDistance;
    public Transform target;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        FourthDistance = Vector3.Distance(transform.position, target.position);
    }
}
