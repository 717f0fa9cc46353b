/*
 * Runs one gameplay scene's win and fail flow. On start it rolls a new kill target or reuses the
 * stored one on a retry, reads the level number from the scene name, and sizes and places the
 * congratulations textures. Each frame it compares the static TargetsFinished counter, which this
 * class only resets, against LevelTarget. Once the target is reached, it plays win music and after
 * one second saves unlock progress, score, bonus and cash to PlayerPrefs. Failure enters through
 * LevelHasFailed, and the checkAdd flag lets only the first outcome, win or fail, schedule an ad
 * call.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance enabled and cleared in OnDisable; Call_LFRjectedVideo reaches the
	/// manager through it.
	/// </summary>
	public static GameManager _gameManagerScript;
	/// <summary>
	/// LevelTarget is the kill count needed, CurrentLevel is parsed from the scene name, and Bonus
	/// is computed on completion.
	/// </summary>
	public int LevelTarget,CurrentLevel,Bonus;
	public GUIText ScoreHUD;
	public GUIText CounterText;
	public GUITexture CongratsBoard;
	public GUITexture NextButton;
	public GUITexture Share;
	public GameObject WishBoard;
	public GameObject Controlls;
	/// <summary>
	/// TargetsFinished is reset to 0 in Start; _killnumber keeps the most recently rolled target.
	/// </summary>
	public static int TargetsFinished,_killnumber;
    /// <summary>
    /// Latch so the win branch in Update fires once per scene.
    /// </summary>
    public static bool LevelCompleted;
	public GameObject gameHUD;
    public GameObject _adFREE;
    public static int TargetRef;
    public static int _prevTask;
    /// <summary>
    /// 0 until fail music has started, then 1, so repeated LevelHasFailed calls do not restart it.
    /// </summary>
    public int _levelFailMusicPlay;
	
	public UIparent _LevelWinPage;
	public UIparent _GameWinPage;
	public GUIText ScoreText;
	public GUIText TotalScore;
	public GUIText BonusScore;
	
	public AudioSource _peopleScream;
	public AudioSource _levelFailMusic;
	public AudioSource _winMusic;
	
    /// <summary>
    /// Shared by the win and fail paths so only one ad invoke is scheduled per scene.
    /// </summary>
    public bool checkAdd;

    public GameObject mg_quitLevelPop;
    public GameObject mg_winTxt,mg_rateUs;
    public GameObject Btn_Video;

    /// <summary>
    /// Reference resolution that GuiTextureSizer scales sizes against.
    /// </summary>
    private float buildTexPageWidth=1280f;
    private float buildTexPageHeight=800f;
	
	/// <summary>
	/// Only registers itself when no instance is held yet; in the intro scene it also forces shark
	/// selection to 1.
	/// </summary>
	void OnEnable () {
		if (_gameManagerScript == null) 
		{
			_gameManagerScript = this;
            if (Application.loadedLevelName == "IntroScene")
                StaticVariables._sharkSelected = 1;
		}

        if (AdsManager.myScript != null) { AdsManager.HideGPlusBtn(); }

    }

    void OnDisable()
    {
        if (_gameManagerScript != null)
        {
            _gameManagerScript = null;
        }
    }

    void Start()
    {
        mg_rateUs = GameObject.FindGameObjectWithTag("RatePop");
        mg_rateUs.SetActive(false);


        mg_quitLevelPop.SetActive(false);
        if (Application.loadedLevelName == "IntroScene")
            mg_winTxt.SetActive(false);

        checkAdd = false;
        _levelFailMusicPlay =0;

        _peopleScream = GameObject.FindGameObjectWithTag("PeopleScream").GetComponent<AudioSource>();
        _levelFailMusic = GameObject.FindGameObjectWithTag("LevelFailMusic").GetComponent<AudioSource>();
        _winMusic = GameObject.FindGameObjectWithTag("WinMusic").GetComponent<AudioSource>();

        // Seeds the lower bound of the next roll from the last stored task.
        _prevTask = StaticVariables._presentKillTask;
		gameHUD=GameObject.Find("HealthBarObjs");
        // A retry reuses the target that LevelHasFailed stored; otherwise a new one is rolled.
        if (!StaticVariables._retryMission)
        {
             //Hard code Number for small levels upto 11 and no double zeros  
            if (StaticVariables._presentKillTask >= 12)
            {
                // Once the stored task reaches 12, both it and the lower bound drop back to 3,
                // keeping targets small.
                _prevTask = StaticVariables._presentKillTask = 3;
            }
            // The int Range excludes its max, and the post-increment passes the old _prevTask as
            // min; e.g. _prevTask 5 and _limitInc 9 give a target from 5 to 8.
            LevelTarget = UnityEngine.Random.Range(_prevTask++, StaticVariables._limitInc);
            // Widens the range by one per new target until 15, so targets never exceed 14.
            if (StaticVariables._limitInc < 15)
            {
                StaticVariables._limitInc++;
            }
            _killnumber = LevelTarget;
            // Stored so a later retry starts with the same target.
            StaticVariables._presentKillTask = LevelTarget;   
        }
        else
        {
            LevelTarget = StaticVariables._presentKillTask;
        }
        TargetRef = LevelTarget;
		
        CounterText=GameObject.Find ("CounterText").GetComponent<GUIText>();

        // timeScale is global and survives scene loads, so any pause left by the quit popup is
        // undone here.
        Time.timeScale=1;
		WishBoard.gameObject.SetActive (false);
		
		TargetsFinished=0;
        LevelCompleted = false;

        // The intro scene carries no level number in its name, so parsing is skipped there.
        if (Application.loadedLevelName!="IntroScene")
        {
            
            AssignCurrentLevel();  
			// LevelComplete and LevelFail read this key to reload or advance.
			PlayerPrefs.SetInt("Level",CurrentLevel); 
		}
		
		Controlls=GameObject.Find("Controlls");	

		// Sizes are given in 1280x800 pixels; e.g. 852 wide on a 1920-pixel screen becomes 1278.
		GuiTextureSizer(CongratsBoard,852,606);
		GuiTextureSizer(NextButton,84,83);
        ScoreHUD = GameObject.Find("ScoreHUD").GetComponent<GUIText>();
		GuiTextureSizer(Share,84,83);
		
		// Positions are viewport fractions, and z 1 draws the buttons above the board at z 0.
		CongratsBoard.transform.position=new Vector3(0.2f,0.15f,0);
		NextButton.transform.position=new Vector3(0.65f,0.2f,1);
		Share.transform.position=new Vector3(0.4f,0.2f,1);

        /// calling add every game starts (both for intro and gameplay)

        if (AdsManager.myScript != null)
        {
          

            AdsManager.myScript.IngameAd(StaticVariables._sharkSelected);
            AdsManager.HideGPlusBtn();
        }
      

        print("calling add in INGAME");
		
	}
    void Update()
    {
        ScoreHUD.text = PlayerPrefs.GetInt("LevelScore").ToString();
        // A target of 0 completes on the first frame; a failed level can no longer win.
        if (TargetsFinished >= LevelTarget && TimeManager.LevelFailed == false && LevelCompleted == false)
        {
            LevelCompleted = true;
            if (_peopleScream.isPlaying) { _peopleScream.Stop(); }
            if (!_winMusic.isPlaying) { _winMusic.Play(); }
            // The one-second delay lets the win music start before the UI and rewards appear.
            Invoke("FinishLevel", 1);
            Debug.Log("Level Complete");
            // Find only sees active objects, so this must run before anything else hides the
            // health bar.
            GameObject.Find("HealthBarObjs").SetActive(false);
        }

        InputActions();

    }
    
    void InputActions()
    {
        // Escape is ignored until the task screen has been seen.
        if (Input.GetKeyDown(KeyCode.Escape) && Controller.sb_taskSeen)
        {
            QuitLevelPopUp();
        }
    }
	/// <summary>
	/// Substring(5) drops the first five characters, e.g. "Level7" gives "7", then 7, and next
	/// level 8; a non-numeric remainder makes Parse throw.
	/// </summary>
	void AssignCurrentLevel()
	{
            string sceneName = Application.loadedLevelName;
            string LevelToDisplay = sceneName.Substring(5);
            CurrentLevel = Int32.Parse(LevelToDisplay);
        StaticVariables._currentLevel = CurrentLevel;
        StaticVariables._nextLevel = CurrentLevel + 1;
        Debug.Log("Curr Level Is _" + CurrentLevel);
    }
	
	/// <summary>
	/// Unlock progress only grows: finishing level 3 with 2 stored saves 4, while replaying level 1
	/// leaves it unchanged.
	/// </summary>
	void FinishLevel()
	{
		Controlls.gameObject.SetActive(false);
        if (CurrentLevel + 1 > PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked))
        {
            PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, CurrentLevel + 1);
        }
		LevelCompleteUI();
	}
	void OnGUI()
	{
		// OnGUI can run several times per frame, so the counter text tracks changes immediately.
		CounterText.text=TargetsFinished+"/"+LevelTarget;
		
	}
	
	/// <summary>
	/// The inset starts at the transform position and scales each side by the screen-to-reference
	/// ratio.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
	
	void LevelCompleteUI()
	{
        _LevelWinPage.MoveInGUI();
        // Pops the video button up to full scale after a 1.2 s delay.
        iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1, "y",1 ,"time", .5f, "delay",1.2f, "easetype", iTween.EaseType.linear));

        //invoke popup winTxt
        if (Application.loadedLevelName == "IntroScene")
            Invoke("TextMsgWin", 1f);

		// Range(4,6) with ints yields 4 or 5, so the bonus is level times 40 or 50, e.g. 120 or
		// 150 for level 3; the intro scene keeps CurrentLevel at its inspector value.
		Bonus=CurrentLevel*10*Mathf.RoundToInt(UnityEngine.Random.Range(4,6));
		// Level score and bonus are added on top of the saved running total.
		PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("LevelScore")+Bonus);
		ScoreText.text=PlayerPrefs.GetInt("LevelScore").ToString();
		TotalScore.text=PlayerPrefs.GetInt("TotalScore").ToString();
		BonusScore.text=Bonus.ToString();


        // Cash tiers by level score: under 500 gives 500, under 1000 gives 750, under 2000 gives
        // 900, under 3000 gives 1000, and above that 1250; e.g. 1500 earns 900.
        if (PlayerPrefs.GetInt("LevelScore") < 500) { PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500); }
        else if (PlayerPrefs.GetInt("LevelScore") >= 500 && PlayerPrefs.GetInt("LevelScore") < 1000) { PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750); }
        else if (PlayerPrefs.GetInt("LevelScore") >= 1000 && PlayerPrefs.GetInt("LevelScore") < 2000) { PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 900); } 
        else if (PlayerPrefs.GetInt("LevelScore") >= 2000 && PlayerPrefs.GetInt("LevelScore") < 3000) { PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000); } 
        else if (PlayerPrefs.GetInt("LevelScore") >= 3000) {   PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1250); }


        

        //adds move

        if (!checkAdd)
        {
            checkAdd = true;
            Invoke("LevelCompletedADD", 0f);
        }
		
        /// popups Requirement
        if (!StaticVariables.sv_allLevelsUnlocked)
        {
            // Only the first matching condition triggers in each chain; both calls currently just
            // log.
            if (StaticVariables._lvl1played == 2 && CurrentLevel == 1)
                BuyLevelsCall();
            else if (StaticVariables._lvl2played == 2 && CurrentLevel == 2)
                BuyLevelsCall();
            else if (StaticVariables._lvl3played == 2 && CurrentLevel == 3)
                BuyLevelsCall();
            else if (StaticVariables._lvl5played == 1 && CurrentLevel == 5)
                BuyLevelsCall();
        }
        if (!StaticVariables.sv_allSharksUnlocked)
        {
            if (StaticVariables._lvl2played == 0 && CurrentLevel == 2)
                BuySharksCall();
            else if (StaticVariables._lvl3played == 0 && CurrentLevel == 3)
                BuySharksCall();
            else if (StaticVariables._lvl4played == 1 && CurrentLevel == 4)
                BuySharksCall();
            else if (StaticVariables._lvl5played == 2 && CurrentLevel == 5)
                BuySharksCall();
        }


	}

    void GameCompleteUI()
    {
    }

    /// <summary>
    /// Can be reached more than once, through YesQuitLevel and Call_LFRjectedVideo; the music and
    /// checkAdd latches keep the side effects single.
    /// </summary>
    public void LevelHasFailed()
    {
        if (_peopleScream.isPlaying)
        {
            _peopleScream.Stop();
        }
        
        //play fail music
        if (!_levelFailMusic.isPlaying &&  _levelFailMusicPlay == 0)
        {
            _levelFailMusic.Play();
            _levelFailMusicPlay = 1;
        }
        
        if (Application.loadedLevelName != "IntroScene")
        {
            // Stores the target so a retry start reads it back in place of rolling.
            StaticVariables._presentKillTask = LevelTarget;   
        }
        gameHUD.gameObject.SetActive (false);
		Controlls.gameObject.SetActive(false);
        if (!checkAdd)
        {
            Invoke("LevelFailed", 0);
            checkAdd = true;
        }
    }

    public void Call_LFRjectedVideo()
    {
        // Marks the level failed first so Update's win check cannot fire afterwards.
        TimeManager.LevelFailed = true;
        GameManager._gameManagerScript.LevelHasFailed();
        Controller.myScript._levelFail.gameObject.SetActive(true);
        PopUpScript.myScript.PopUp_Out();
    }
    public void VideoSucceseGiveHealth()
    {

        // Grants 25 health and clears Is_OnlyOnce on the controller, then closes the popup.
        Controller.Health += 25;
        Controller.myScript.Is_OnlyOnce = false;
        PopUpScript.myScript.PopUp_Out();
    }

	void LevelFailed()
	{


        print("calling add in LEVEL FAIL");
            if (AdsManager.myScript != null)
            {
                AdsManager.myScript.LevelFailAd(StaticVariables._sharkSelected);
            }
	}

    /// <summary>
    /// Shares the same ad call as the fail path, then runs the rate and share checks.
    /// </summary>
    void LevelCompletedADD()
    {
        print("calling add in LEVEL COMP");
        if (AdsManager.myScript != null)
        {
            AdsManager.myScript.LevelFailAd(StaticVariables._sharkSelected);
            AdsManager.myScript.CheckRate(StaticVariables._sharkSelected, 1);
            AdsManager.myScript.CheckShare(StaticVariables._sharkSelected, 1);
        }

    }

    #region Rate-Popup
    public void RatePopUp() { mg_rateUs.SetActive(true); }
    /// <summary>
    /// Records the rated state as the string "true" in PlayerPrefs.
    /// </summary>
    public void RateNow()
    {
        mg_rateUs.SetActive(false);

        // Open Rate Link
        Application.OpenURL("market://details?id=com.example.SharkAttactSimulator3D");
        PlayerPrefs.SetString(SharkGameEnum._ratedGame, "true");
    }
    public void RateLater() { mg_rateUs.SetActive(false); }
    /// <summary>
    /// A static flag, so it only lasts for the running session.
    /// </summary>
    public void RateNo() { StaticVariables.sv_noRate = true; mg_rateUs.SetActive(false); }

    #endregion


    public void BuyLevelsCall()
    {        
            Debug.Log("Calling buyLevels popup");
    }

     public void BuySharksCall()
    {       
            Debug.Log("Calling buySharks popup");
        
    }

    /// <summary>
    /// A timeScale of 0 freezes time-scaled movement while the popup is shown.
    /// </summary>
    public void QuitLevelPopUp()
    {
        gameHUD.SetActive(false);
        Controlls.SetActive(false);
        mg_quitLevelPop.SetActive(true);

        Time.timeScale = 0;
    }

    /// <summary>
    /// Restores time before failing so fail effects and invokes run normally.
    /// </summary>
    public void YesQuitLevel()
    {
        mg_quitLevelPop.SetActive(false);
        Time.timeScale = 1;
        TimeManager.LevelFailed = true;
        TimeManager.instance.CallLevelFail();
        LevelHasFailed();
    }
    /// <summary>
    /// Undoes QuitLevelPopUp, restoring time, HUD and controls.
    /// </summary>
    public void NoQuitLevel()
    {
        mg_quitLevelPop.SetActive(false);
        Time.timeScale = 1;
        gameHUD.SetActive(true);
        Controlls.SetActive(true);
    }
    
    //Invoke Methhods For MsgTxt
    public void TextMsgWin() { mg_winTxt.SetActive(true); }
}
