using UnityEngine;
using System.Collections;

public class spl : MonoBehaviour {

	// Use this for initialization
	void Start () {

       StartCoroutine(wait());
    }
	
	// Update is called once per frame
	void Update () {

	}

    public IEnumerator wait()
    {
        // The splash stays for one second before the main menu loads.
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Main Menu");
    }
}
