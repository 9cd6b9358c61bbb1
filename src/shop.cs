/*
 * Runs a car shop screen whose state lives in PlayerPrefs: TotalCash holds the balance and
 * carkhareedliN records whether car N is owned. Pressing a car button does one of three things: it
 * opens the insufficient-cash dialog, opens a purchase confirmation, or, once the car is owned,
 * stores its number in YesSelected and loads World1. Confirming a purchase deducts the price,
 * marks the car owned and hides its lock. Checkforlock sets the lock icons at start, and Update
 * refreshes the cash label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class shop : MonoBehaviour {

    public GameObject InsuffCash, buycar2, buycar3, buycar4, buycar5;
    public GameObject Lock2, Lock3, Lock4, Lock5, IAPPanel;
    public Text totalcash;
    // Use this for initialization
    void Start () {
        Checkforlock();
    }
	
	// Update is called once per frame
	void Update () {
        // Rebuilt every frame, so the label shows deductions made by the okcarbuy methods without
        // a separate refresh call.
        totalcash.text = "" + PlayerPrefs.GetInt("TotalCash") + " $";
    }

    /// <summary>
    /// Car 1 has no price or ownership flag, so it can always be selected.
    /// </summary>
    public void Car1()
    {
        PlayerPrefs.SetInt("YesSelected", 1);
        Application.LoadLevel("World1");
    }

    /// <summary>
    /// Example: with TotalCash at 800 and car 2 unowned, the first branch opens InsuffCash. With
    /// 1500, the confirmation opens. Once carkhareedli2 is 1, the cash check is skipped and the car
    /// is selected.
    /// </summary>
    public void Car2()
    {
        if (PlayerPrefs.GetInt("TotalCash") < 1000 && PlayerPrefs.GetInt("carkhareedli2") == 0)
        {
            InsuffCash.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("TotalCash") >= 1000 && PlayerPrefs.GetInt("carkhareedli2") == 0)
        {
            buycar2.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("YesSelected", 2);
            Application.LoadLevel("World1");
        }
    }

    /// <summary>
    /// Runs from the buycar2 confirmation, which Car2 opens only when TotalCash is at least 1000,
    /// so the balance is not checked again here; 1500 becomes 500.
    /// </summary>
    public void okcarbuy2()
    {
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") - 1000));
        PlayerPrefs.SetInt("carkhareedli2", 1);
        buycar2.SetActive(false);
        Lock2.SetActive(false);
    }


    /// <summary>
    /// Same flow as Car2 with a price of 2000; Car4 and Car5 use 3000 and 5000.
    /// </summary>
    public void Car3()
    {
        if (PlayerPrefs.GetInt("TotalCash") < 2000 && PlayerPrefs.GetInt("carkhareedli3") == 0)
        {
            InsuffCash.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("TotalCash") >= 2000 && PlayerPrefs.GetInt("carkhareedli3") == 0)
        {
            buycar3.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("YesSelected", 3);
            Application.LoadLevel("World1");
        }
    }

    public void okcarbuy3()
    {
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") - 2000));
        PlayerPrefs.SetInt("carkhareedli3", 1);
        buycar3.SetActive(false);
        Lock3.SetActive(false);
    }


    public void Car4()
    {
        if (PlayerPrefs.GetInt("TotalCash") < 3000 && PlayerPrefs.GetInt("carkhareedli4") == 0)
        {
            InsuffCash.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("TotalCash") >= 3000 && PlayerPrefs.GetInt("carkhareedli4") == 0)
        {
            buycar4.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("YesSelected", 4);
            Application.LoadLevel("World1");
        }
    }

    public void okcarbuy4()
    {
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") - 3000));
        PlayerPrefs.SetInt("carkhareedli4", 1);
        buycar4.SetActive(false);
        Lock4.SetActive(false);
    }

    public void Car5()
    {
        if (PlayerPrefs.GetInt("TotalCash") < 5000 && PlayerPrefs.GetInt("carkhareedli5") == 0)
        {
            InsuffCash.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("TotalCash") >= 5000 && PlayerPrefs.GetInt("carkhareedli5") == 0)
        {
            buycar5.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("YesSelected", 5);
            Application.LoadLevel("World1");
        }
    }

    public void okcarbuy5()
    {
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") - 5000));
        PlayerPrefs.SetInt("carkhareedli5", 1);
        buycar5.SetActive(false);
        Lock5.SetActive(false);
    }

    /// <summary>
    /// A missing carkhareedli key reads as 0, so cars 2 to 5 each start locked until buying them
    /// sets the flag to 1.
    /// </summary>
    public void Checkforlock()
    {
        if (PlayerPrefs.GetInt("carkhareedli2") == 0)
        {
            Lock2.SetActive(true);
        }
        else
        {
            Lock2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("carkhareedli3") == 0)
        {
            Lock3.SetActive(true);
        }
        else
        {
            Lock3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("carkhareedli4") == 0)
        {
            Lock4.SetActive(true);
        }
        else
        {
            Lock4.SetActive(false);
        }

        if (PlayerPrefs.GetInt("carkhareedli5") == 0)
        {
            Lock5.SetActive(true);
        }
        else
        {
            Lock5.SetActive(false);
        }
    }

    /// <summary>
    /// Closes whichever shop dialog is open; hiding ones that are already inactive has no effect.
    /// </summary>
    public void OnCrossClick()
    {
        InsuffCash.SetActive(false);
        buycar2.SetActive(false);
        buycar3.SetActive(false);
        buycar4.SetActive(false);
        buycar5.SetActive(false);
    }

    public void Back2()
    {
        // Index 0 is the first scene in the build settings.
        Application.LoadLevel(0);
    }

    /// <summary>
    /// IAPPanel is toggled only here and in BacktoShop.
    /// </summary>
    public void GoToShop()
    {
        IAPPanel.SetActive(true);
    }

    public void BacktoShop()
    {
        IAPPanel.SetActive(false);
    }

}
