/*
 * Runs one parking level: it counts the timer down, watches the static distance readings from
 * ProximityGate and FourthDistanceSensor to show the near and parked markers, and ends the level
 * through the pause, game-over and complete panels. Pedal, steering and gear buttons write static
 * flags (breakpres, racepres, leftmove, rightmove, gearvalue) that other scripts such as
 * BrakeLight read each frame. A level is completed in three steps. Update starts parked, which
 * sets GameComplete after four seconds, and the next Update consumes the flag and calls
 * OnClickComplete. That method unlocks the next level in PlayerPrefs, adds cash and may report an
 * achievement. Time.timeScale drops to 0 when any end panel shows and goes back to 1 before each
 * scene load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameMenu : MonoBehaviour {

    public GameObject GamePlay;
    public GameObject PausePanel;
	public GameObject CompletePanel;
    public GameObject OverPanel;
    public GameObject brake1;
    public GameObject brake2;
    public GameObject steering;
    public GameObject buttons;
    /// <summary>
    /// The near hint shows when the car is close to the bay, and the park marker shows once it is
    /// inside.
    /// </summary>
    public GameObject near;
    public GameObject park;
    public GameObject fwd;
    public GameObject bck;
    /// <summary>
    /// Seconds left. It counts down only while CheckTime is true and the car is not parked, and
    /// running out ends the level.
    /// </summary>
    public float Timer;
    public int Score;
    public bool CheckPause;
    /// <summary>
    /// False once the level has ended. This stops the timer and makes any pending parked check pay
    /// nothing.
    /// </summary>
    public bool CheckTime;
    public static bool Gameover;
    public static bool GameComplete;
    /// <summary>
    /// True only in frames where Update finds the car inside the park bounds, and it freezes the
    /// timer.
    /// </summary>
    public static bool checkparkcond ;
    public Text ShowTime; 
    public Text Showcore;
    public string currentLevel;
    public int worldIndex;
    public int levelIndex; 
    public Slider Gear;
    /// <summary>
    /// 1 for forward and -1 for reverse. BrakeLight reads it and stays lit in any value other than
    /// 1.
    /// </summary>
    public static  float gearvalue;
    
    public static bool breakpres;
    public static bool racepres;
    public static bool rightmove;
    public static bool leftmove;
    public AudioClip gearsound;
    public AudioSource gearsource;
    public GameObject CarSelection1;
    public GameObject CarSelection2;
    public GameObject CarSelection3;
    public GameObject CarSelection4;
    public GameObject CarSelection5;
    public Text totalcash;

    /// <summary>
    /// The car is chosen in Awake so the selected one is already active when the scene's Start
    /// methods run.
    /// </summary>
    void Awake()
    {
        ShowSelectedCar();
    }
    void Start () {
        
        // Static fields keep their values across scene loads, so the parking, pedal, steering and
        // end flags are reset here.
        checkparkcond = false;
       fwd.SetActive(true);
       bck.SetActive(false);

       near.SetActive(false);
       park.SetActive(false);

     // Shows the control layout chosen in the main menu, which it reads from the "Controls" key.
     controlselection1();

        breakpres = false ;
        racepres = false;
        leftmove = false;
        rightmove = false;


        GamePlay.SetActive (true);
		PausePanel.SetActive (false);
		CompletePanel.SetActive (false);
		OverPanel.SetActive (false);
		CheckPause = true;
		CheckTime = true;
		Gameover = false;
		GameComplete = false;
        currentLevel = Application.loadedLevelName;
        // Every level begins in forward gear, matching the fwd button shown above.
        gearvalue = 1;
        // A "checksound" of 0, which includes the key never being set, means sound on. Any other
        // value mutes.
        if (PlayerPrefs.GetInt("checksound") == 0)
        {

            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
        ShowAds.HideBanner();
    }


    // Update is called once per frame.
    void Update () {
        // The cash total is read from PlayerPrefs every frame, so rewards added later in
        // achievement callbacks appear without further calls.
        totalcash.text = "Total Cash " + PlayerPrefs.GetInt("TotalCash") + " $";
        PlayerPrefs.Save();

        // Pause Functionality.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // CheckPause is false while the pause or any end panel shows, so Escape pauses only
            // during play.
            if (CheckPause == true)
            {

                OnClickPause();
                
            }
        }
        //car park cond
        if ((ProximityGate.DistanceToTarget < 4 && FourthDistanceSensor.FourthDistance < 5) && ProximityGate.IsNearTarget == false)
        {
            // Near branch: the car is within 4 of the target and within 5 on the fourth sensor but
            // not yet flagged as at the target. The hint shows and the timer keeps running.
            near.SetActive(true);
            park.SetActive(false);
            checkparkcond = false;
        }
        else if (ProximityGate.DistanceToTarget < 1.5 && FourthDistanceSensor.FourthDistance < 1.5 && ProximityGate.IsNearTarget == true)
        {
            // Park branch: both distances are under 1.5 and the car is at the target. Each such
            // frame starts another parked check, so several may be pending, and any of them that
            // still finds the car parked after four seconds sets GameComplete.
            near.SetActive(false);
            park.SetActive(true);
            StartCoroutine(parked());
            checkparkcond = true;
        }
        else
        {
            near.SetActive(false);
            park.SetActive(false);
            checkparkcond = false;
        }
        
     // Each end flag is cleared before it is handled so it is acted on once. The handlers clear it
     // again.
     if (GameComplete == true)
     {
         GameComplete = false;
         OnClickComplete();
     }
     if (Gameover == true)
     {
         Gameover = false;
         OnGameOver();
     }
     // The timer stands still while parked, so the four-second wait in parked costs no time.
     // Time.deltaTime is 0 while timeScale is 0, so pausing also stops it.
     if (CheckTime && !checkparkcond) { 
			Timer -= Time.deltaTime;
		}
		// When time runs out, Timer is pinned to 0.1 and CheckTime is cleared. The timer then
		// stays above 0, so this branch does not fire again.
		if (Timer <= 0){
			CheckTime = false;
			Timer = 0.1f;
			Gameover = false;
			OnGameOver ();
		}

        // One decimal place, e.g. 12.347 shows as 12.3.
        ShowTime.text = Timer.ToString("0.0");
        Showcore.text = "" + Score;    
        
	}

	// On Click Pasue.
	public void OnClickPause () {
		// Stopping time also stalls any pending parked check, because WaitForSeconds counts scaled
		// time.
		Time.timeScale = 0;
		GamePlay.SetActive (false);
		PausePanel.SetActive (true);
		CompletePanel.SetActive (false);
		OverPanel.SetActive (false);
		CheckPause = false;
        AudioListener.volume = 0f;

		// Range(0, 10) returns 0 to 9, and five of those ten values are even, so half the pauses
		// on average show ads.
		if (UnityEngine.Random.Range(0, 10) % 2 == 0)
        {
            ShowAds.ShowBanner();
            ShowAds.ShowInterstitial();
        }
	}

	// On Click Resume.
	public void OnClickResume () {
		
	
		Time.timeScale = 1;
		GamePlay.SetActive (true);
		PausePanel.SetActive (false);
		CompletePanel.SetActive (false);
		OverPanel.SetActive (false);
		CheckPause = true;
        // Volume comes back from the sound setting, because pausing muted everything.
        if (PlayerPrefs.GetInt("checksound") == 0)
        {

            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }
        ShowAds.HideBanner();
    }

	// On Click Restart.
	public void OnClickRestart () {
		// Time.timeScale is global and carries over a scene load, so it must be back at 1 or the
		// reloaded level would start frozen.
		Time.timeScale = 1;	
		CheckTime = true;
		// Statics survive the reload below, so the steering flags are cleared here as well as in
		// Start.
		leftmove = false;
		rightmove = false;
		
		// Reloading the scene lets Start reset the remaining panels, timer and flags.
		Application.LoadLevel (Application.loadedLevel);
        ShowAds.HideBanner();
    }

	// On Click Home.
	public void OnClickHome () {
		Time.timeScale = 1;
		Application.LoadLevel ("Main Menu");
        ShowAds.ShowBanner();
    }

	// On Click Levels.
	public void OnClickLevels () {
		Time.timeScale = 1;
        Application.LoadLevel("World1");
	}
	public void OnNextClick()
	{
        Time.timeScale = 1;
        // PlayLevel holds the level as "world.number": "1.9" becomes "1.10", and scene "Level1.10"
        // loads. int.Parse throws if the key is missing or not in that form.
        string data = PlayerPrefs.GetString("PlayLevel");
        int dot = data.IndexOf('.');
        string nextlevel = data.Substring(0, dot + 1) + (int.Parse(data.Substring(dot + 1)) + 1);
        PlayerPrefs.SetString("PlayLevel", nextlevel);
        print(PlayerPrefs.GetString("PlayLevel"));
        Application.LoadLevel("Level" + nextlevel);
    }


	// Game Over.
	public void OnGameOver(){
         // Shows the game-over panel, stops the timer and mutes sound.
         Gameover = false;
        GamePlay.SetActive(false);
		PausePanel.SetActive (false);
		CompletePanel.SetActive (false);
		OverPanel.SetActive (true);
		CheckPause = false;
		CheckTime = false;
        AudioListener.volume = 0f;
        
        
        // The ads show at most once per level. The first call sets timeScale to 0, so a repeat
        // call, or a call made while paused, skips them.
        if (Time.timeScale != 0)
        {
            Time.timeScale = 0;
            print("showads");
            ShowAds.ShowBanner();
            ShowAds.ShowInterstitial();
        }
        
    }

	// Game Completed.
	public void OnClickComplete(){
        GameComplete = false;
        GamePlay.SetActive(false);
		PausePanel.SetActive (false);
		CompletePanel.SetActive (true);
		OverPanel.SetActive (false);
		CheckPause = false;
		CheckTime = false;
        AudioListener.volume = 0f;
       
        // The same timeScale check lets the unlock and the 450 cash reward run once. A completion
        // reached while time is already 0 pays nothing.
        if (Time.timeScale != 0)
        {
            Time.timeScale = 0;
            print("alex");
            UnlockLevels();
            // Both totals rise together: TotalCash is the one shown in Update and TotalCash1 is
            // the one MainMenu posts to the leaderboard.
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 450);
            PlayerPrefs.SetInt("TotalCash1", PlayerPrefs.GetInt("TotalCash1") + 450);



            ShowAds.ShowBanner();
            ShowAds.ShowInterstitial();
        }
    }
    public void UnlockLevels()
    {
        // Finds the finished level by building each name "Level{world}.{i}" for i from 1 to levels
        // - 1, then unlocks the level after it. For example, finishing "Level1.4" sets "Level1:5"
        // to 1. "Level1.39" matches no name here, so the last level writes no key.
        for (int j = 0; j < LockLevel.worlds; j++)
        {
            for (int i = 1; i < LockLevel.levels; i++)
            {
                if (currentLevel == "Level" + (j + 1).ToString() + "." + i.ToString())
                {
                    worldIndex = j + 1;
                    levelIndex = i + 1;
                    PlayerPrefs.SetInt("Level" + (worldIndex).ToString() + ":" + (levelIndex).ToString(), 1);
                    // Achievements are checked only when a level name has matched.
                    achunlockcond();
                }
            }
        }

    }
  /// <summary>
  /// Rechecks the park condition after 4 seconds of scaled time, so the car must still be in the
  /// bay and the level still running: a check left over once the level has ended pays nothing.
  /// </summary>
  public IEnumerator  parked() {
        yield return new WaitForSeconds(4);
        if (ProximityGate.DistanceToTarget < 1.5 && FourthDistanceSensor.FourthDistance < 1.5   && ProximityGate.IsNearTarget == true && CheckTime)
        {
            GameComplete =true;
        }
    }

    //vehiclecontrols 

    public void breakpress()
    {

        // Each press and release pair sets and clears one static flag, which other scripts poll
        // every frame.
        breakpres = true;
    }
    public void breakrelease()
    {

        breakpres = false;
    }
    public void racepress()
    {

        racepres = true;
    }
    public void racerelease()
    {

        racepres = false;
    }
    public void rightpress()
    {

        rightmove = true;
    }
    public void rightrelease()
    {

        rightmove = false;
        print("release");
    }
    public void leftpress()
    {
        print("pres");

        leftmove = true;
    }
    public void leftrelease()
    {

        leftmove = false;
        print("release");
       
    }

    public void controlselection1()
    {
        // 0 gives on-screen buttons and 1 the steering wheel. Any other value hides both and shows
        // the second brake; MainMenu stores 2 for tilt.
        if (PlayerPrefs.GetInt("Controls") == 0)
        {
            buttons.SetActive(true);
            steering.SetActive(false);
            brake1.SetActive(true);
            brake2.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Controls") == 1)
        {
            buttons.SetActive(false);
            steering.SetActive(true);
            brake1.SetActive(true);
            brake2.SetActive(false);
        }
        else
        {
            buttons.SetActive(false);
            steering.SetActive(false);
            brake1.SetActive(false);
            brake2.SetActive(true);

        }
    }
    public void fwdgearchangetobck()
    {
        // -1 marks reverse, and BrakeLight stays lit in any gear other than 1.
        gearvalue = -1;
        fwd.SetActive(false);
        bck.SetActive(true);
        gearsource.PlayOneShot(gearsound);
    }
    public void bckgearchangetofwd()
    {
        gearvalue = 1;
        fwd.SetActive(true);
         bck.SetActive(false);
        gearsource.PlayOneShot(gearsound);
    }
    public void ShowSelectedCar()
    {
        // YesSelected 1 to 5 activates the matching car. Any other value, including an unset key
        // read as 0, falls back to the first car.
        if (PlayerPrefs.GetInt("YesSelected") == 1)
        {
            CarSelection1.SetActive(true);
           CarSelection2.SetActive(false); 
            CarSelection3.SetActive(false);
            CarSelection4.SetActive(false);
            CarSelection5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("YesSelected") == 2)
        {
            CarSelection1.SetActive(false);
            CarSelection2.SetActive(true);
            CarSelection3.SetActive(false);
            CarSelection4.SetActive(false);
            CarSelection5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("YesSelected") == 3)
        {
            CarSelection1.SetActive(false);
            CarSelection2.SetActive(false);
            CarSelection3.SetActive(true);
            CarSelection4.SetActive(false);
            CarSelection5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("YesSelected") == 4)
        {
            CarSelection1.SetActive(false);
            CarSelection2.SetActive(false);
            CarSelection3.SetActive(false);
            CarSelection4.SetActive(true);
            CarSelection5.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("YesSelected") == 5)
        {
            CarSelection1.SetActive(false);
            CarSelection2.SetActive(false);
            CarSelection3.SetActive(false);
            CarSelection4.SetActive(false);
            CarSelection5.SetActive(true);
        }
        else
        {
            CarSelection1.SetActive(true);
            CarSelection2.SetActive(false);
            CarSelection3.SetActive(false);
            CarSelection4.SetActive(false);
            CarSelection5.SetActive(false);
        }
    }

    //achievement
    public void Onach1()
    {

        // Needs sign-in and a network address. Otherwise the problem is recorded in "Status".
        if (CheckInternet() && Social.localUser.authenticated)
        {    
            // Reports only the first achievement whose robin flag is still 0, so one call pays at
            // most one reward. The cash and the flag are written in the callback only on success,
            // so a failed report leaves the flag at 0 and it is tried again on a later call.
            if(PlayerPrefs.GetInt("robin1")==0)
            {
                Social.ReportProgress(GPGSIds.achievement_25_bonuscash, 100.0f, (bool success) => {

                    if (success)
                    {   
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 25);
                        PlayerPrefs.SetInt("TotalCash1", PlayerPrefs.GetInt("TotalCash1") + 25);
                        PlayerPrefs.SetInt("robin1", 1);
                    }
                    else
                    {
                        Debug.Log("Google Play Services: Post Achievement Failed");

                    }
                });
            }
            else if (PlayerPrefs.GetInt("robin2") == 0)
            {
                Social.ReportProgress(GPGSIds.achievement_50_bonuscash, 100.0f, (bool success) => {

                    if (success)
                    {    
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 50);
                        PlayerPrefs.SetInt("TotalCash1", PlayerPrefs.GetInt("TotalCash1") + 50);
                        PlayerPrefs.SetInt("robin2", 1);
                    }
                    else
                    {
                        Debug.Log("Google Play Services: Post Achievement Failed");

                    }
                });
            }
            else if (PlayerPrefs.GetInt("robin3") == 0)
            {
                Social.ReportProgress(GPGSIds.achievement_75_bonuscash, 100.0f, (bool success) => {

                    if (success)
                    {
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 75);
                        PlayerPrefs.SetInt("TotalCash1", PlayerPrefs.GetInt("TotalCash1") + 75);
                        PlayerPrefs.SetInt("robin3", 1);
                    }
                    else
                    {
                        Debug.Log("Google Play Services: Post Achievement Failed");

                    }
                });
            }
            else if (PlayerPrefs.GetInt("robin4") == 0)
            {
                Social.ReportProgress(GPGSIds.achievement_100_bonuscash, 100.0f, (bool success) => {

                    if (success)
                    {
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
                        PlayerPrefs.SetInt("TotalCash1", PlayerPrefs.GetInt("TotalCash1") + 100);
                        PlayerPrefs.SetInt("robin4", 1);
                    }
                    else
                    {
                        Debug.Log("Google Play Services: Post Achievement Failed");

                    }
                });
            }
            else if (PlayerPrefs.GetInt("robin5") == 0)
            {
                Social.ReportProgress(GPGSIds.achievement_150_bonuscash, 100.0f, (bool success) => {

                    if (success)
                    {
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 150);
                        PlayerPrefs.SetInt("TotalCash1", PlayerPrefs.GetInt("TotalCash1") + 150);
                        PlayerPrefs.SetInt("robin5", 1);
                    }
                    else
                    {
                        Debug.Log("Google Play Services: Post Achievement Failed");

                    }
                });
            }


        }
        else
        {
            print("Internet Not Working");
            PlayerPrefs.SetString("Status", "Internet Issue");

        }
    }
    public void achunlockcond()
    {
       print(Application.loadedLevel);
        // Each branch needs both the level just played, from PlayLevel, and its own flag unset.
        // Onach1 then reports the first unset flag in order, which can differ from the one matched
        // here. For example, PlayLevel "1.2" with robin1 still 0 reports the 25 bonus cash
        // achievement.
        if (PlayerPrefs.GetInt("robin1") == 0 &&  PlayerPrefs.GetString("PlayLevel")=="1.1")
        {

            Onach1();
        }
        else if (PlayerPrefs.GetInt("robin2") == 0 && PlayerPrefs.GetString("PlayLevel") == "1.2")
        {

            Onach1();
        }
        else if (PlayerPrefs.GetInt("robin3") == 0 && PlayerPrefs.GetString("PlayLevel") == "1.3")
        {
            Onach1();
        }
        else if (PlayerPrefs.GetInt("robin4") == 0 && PlayerPrefs.GetString("PlayLevel") == "1.4")
        {

            Onach1();
        }
        else if (PlayerPrefs.GetInt("robin5") == 0 && PlayerPrefs.GetString("PlayLevel") == "1.5")
        {
            Onach1();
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
}
