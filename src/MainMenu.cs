/*
 * Drives the main menu: it switches between the main, settings and quit panels, signs the player
 * in to Google Play Games, posts the TotalCash1 total to the leaderboard and stores the chosen
 * control scheme. Sign-in results and post outcomes are written to the "Status" string in
 * PlayerPrefs. The scheme is kept under "Controls" as 0 buttons, 1 steering or 2 tilt, and
 * GameMenu reads it when a level starts. controlselection redraws the on and off selector images
 * from that value. CheckQuit is true while the main panel is showing and decides what Escape does.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;

public class MainMenu : MonoBehaviour {

    public GameObject Main;
    public GameObject Setting;
    public GameObject Quit;
    public GameObject btnselon;
    public GameObject steerselon;
    public GameObject tiltselon;

    public GameObject btnseloff;
    public GameObject steerseloff;
    public GameObject tiltseloff;
    public bool CheckQuit;

    void Awake(){

        // Sign-in starts here, and Start begins another if it is still not complete. Only Start's
        // callback goes on to post the score.
        if (!Social.localUser.authenticated)
        {
            // The status shows sign-in in progress; the callback reports how it ended.
            PlayerPrefs.SetString("Status", "Authenticating...");
            Social.localUser.Authenticate((bool success) =>
            {
                PlayerPrefs.SetString("Status", success ? "Authenticated" : "Unable to Authenticate");
            });
            PlayGamesPlatform.Activate();
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayerPrefs.Save();
        }
    }

    void Start () {
        // The selector images are set from the stored scheme before the panels are arranged.
        controlselection();
        Main.SetActive (true);
		Setting.SetActive (false);
		Quit.SetActive (false);
		CheckQuit = true;

        if (!Social.localUser.authenticated)
        {
            PlayerPrefs.SetString("Status", "Authenticating...");
            Social.localUser.Authenticate((bool success) =>
            {
                PlayerPrefs.SetString("Status", success ? "Authenticated" : "Unable to Authenticate");
                // Sign-in ends after Start has returned, so the score is posted once it has.
                PostScore();
            });
            PlayGamesPlatform.Activate();
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayerPrefs.Save();
        }

    }
	
	// Update is called once per frame.
	void Update () {
		
		// Back Handling.
		if (Input.GetKeyDown(KeyCode.Escape)) {
            // The first Escape on the main panel opens the quit dialog. Escape from any other
            // panel, including settings, quit or the help state, returns to main. Half of the quit
            // dialogs on average show an interstitial.
            if (CheckQuit) {
                Main.SetActive(false);
                Setting.SetActive(false);
                Quit.SetActive(true);
                CheckQuit = false;
                if (UnityEngine.Random.Range(0, 10) % 2 == 0)
                {
                    ShowAds.ShowInterstitial();
                }
            }
            else
            {
                Main.SetActive(true);
                Setting.SetActive(false);
                Quit.SetActive(false);
                CheckQuit = true;
            }
        }
        
	}

    public void PostScore()
    {
        

        // Nothing is sent unless the player is signed in and online. The score posted is
        // TotalCash1, which GameMenu raises together with TotalCash.
        if (CheckInternet() && Social.localUser.authenticated)
        {
            Social.ReportScore(PlayerPrefs.GetInt("TotalCash1"), GPGSIds.leaderboard_total_cash, (bool success) => {
                // handle success or failure
                if (success)
                {
                    Debug.Log("Google Play Services: Post Score Success");
                    PlayerPrefs.SetString("Status", "Posted");
                    PlayerPrefs.Save();

                }
                else
                {
                    Debug.Log("Google Play Services: Post Score Failed");
                    PlayerPrefs.SetString("Status", "Unable to Post");
                    PlayerPrefs.Save();
                }
            });
        }
       
        
       
       
    }
    public void Showachievements()
    {
        if (CheckInternet() && Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
           
        }
        else
        {
            print("Internet Not Working");
            PlayerPrefs.SetString("Status", "Internet Issue");
            PlayerPrefs.Save();

        }

    }
    public void Showleaderboard()
    {
        // The current total is posted first. PostScore checks the same conditions itself, so when
        // offline nothing is sent.
        PostScore();
        if (CheckInternet() && Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            print("Internet Not Working");
            PlayerPrefs.SetString("Status", "Internet Issue");
            PlayerPrefs.Save();
        }


    }
    bool CheckInternet()
    {
        if (Network.player.ipAddress.ToString() != "0.0.0.0")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    // On Click Play.
    public void OnClickPlay() {
		// Play goes to the shop scene rather than straight to a level.
		Application.LoadLevel ("Shop");
	}

	// On Click Setting.
	public void OnClickSetting() {
		Main.SetActive (false);
		Setting.SetActive (true);
		Quit.SetActive (false);
		CheckQuit = false;
	}

	// On Click Help.
	public void OnClickHelp() {
		// Help hides all three panels and clears CheckQuit, so the next Escape brings the main
		// panel back.
		Main.SetActive (false);
		Setting.SetActive (false);
		Quit.SetActive (false);
		CheckQuit = false;
	}

	// On Click No.
	public void OnClickNo() {
		Main.SetActive (true);
		Setting.SetActive (false);
		Quit.SetActive (false);
		CheckQuit = true;
	}

	// On Click Back.
	public void OnClickBack() {
		Main.SetActive (true);
		Setting.SetActive (false);
		Quit.SetActive (false);
		CheckQuit = true;
	}

	// On CLick Yes.
	public void OnClickYes() {
		Application.Quit (); 
	}

	// On Click More.
	public void OnClickMore() {
		// More and Rate open the same store page.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalriren.car.parking.racing");
	}

	// On Click Rate.
	public void OnClickRate() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalriren.car.parking.racing");
	}

	// On Click Share.
	public void OnClickShare() {
		SocialNetworks.ShareURL("Lets Rock and Park With in Time", "https://play.google.com/store/apps/details?id=com.zalriren.car.parking.racing");
	}

    public void btncontrol()
    {

        // Each scheme button stores its code and shows its own on image with the other two off.
        // controlselection draws the same states from the stored code.
        PlayerPrefs.SetInt("Controls", 0);
        btnselon.SetActive(true);
        steerselon.SetActive(false);
        tiltselon.SetActive(false);

        btnseloff.SetActive(false);
        steerseloff.SetActive(true);
        tiltseloff.SetActive(true);
    }
    public void steercontrol()
    {
        PlayerPrefs.SetInt("Controls", 1);
        btnselon.SetActive(false);
        steerselon.SetActive(true);
        tiltselon.SetActive(false);

        btnseloff.SetActive(true);
        steerseloff.SetActive(false);
        tiltseloff.SetActive(true);
    }
    public void tiltcontrol()
    {
        PlayerPrefs.SetInt("Controls", 2);
        btnselon.SetActive(false);
        steerselon.SetActive(false);
        tiltselon.SetActive(true);

        btnseloff.SetActive(true);
        steerseloff.SetActive(true);
        tiltseloff.SetActive(false);
    }
    public void controlselection()
    {

        // An unset key reads as 0, so buttons are the default. Any value other than 0 or 1 shows
        // tilt as selected.
        if (PlayerPrefs.GetInt("Controls") == 0)
        {

            btnselon.SetActive(true);
            steerselon.SetActive(false);
            tiltselon.SetActive(false);

            btnseloff.SetActive(false);
            steerseloff.SetActive(true);
            tiltseloff.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Controls") == 1)
        {
            btnselon.SetActive(false);
            steerselon.SetActive(true);
            tiltselon.SetActive(false);

            btnseloff.SetActive(true);
            steerseloff.SetActive(false);
            tiltseloff.SetActive(true);


        }
        else
        {
            btnselon.SetActive(false);
            steerselon.SetActive(false);
            tiltselon.SetActive(true);

            btnseloff.SetActive(true);
            steerseloff.SetActive(true);
            tiltseloff.SetActive(false);

        }
    }
}
