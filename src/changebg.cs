/*
 * On each load, switches which of two objects is active using the saved bgflag; a missing key
 * reads as 0, so FirstObject shows first, then SecondObject, then FirstObject again.
 */
using UnityEngine;

public class changebg : MonoBehaviour {

    public GameObject FirstObject, SecondObject;

    void Start () {
        if(PlayerPrefs.GetInt("bgflag") == 0)
        {
            FirstObject.SetActive(true);
            SecondObject.SetActive(false);
            PlayerPrefs.SetInt("bgflag", 1);
        }
        else
        {
            FirstObject.SetActive(false);
            SecondObject.SetActive(true);
            PlayerPrefs.SetInt("bgflag", 0);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
