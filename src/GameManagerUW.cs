/*
 * Runs one underwater round, covering the shark's look, the draining health bar, score and cash
 * readouts, pause, and the fail screen. Start reads the bar's starting height as the maximum
 * health and derives the drain rate from it. Update grows that rate over time, shrinks the bar
 * each frame, and asks once for an extra life when the bar empties. FishEaten, WaterMineDamage and
 * ScoreCount are called from outside to change health and score. Call_LFRejectedVideo or
 * VideoSuccesGiveLife then either ends the round through GameFailUnderWater or refills the bar and
 * resumes draining.
 */
using UnityEngine;

public class GameManagerUW : MonoBehaviour
{
    /// <summary>
    /// Shared handle to the active manager; OnEnable sets it and OnDisable clears it.
    /// </summary>
    public static GameManagerUW _gameMgrUW; // a reference to this script.      
    public GUIText _scoreCount; // level score
    public GUIText _inCashDisplay; // cash earned to display in-game.
    public GUIText _cashDisplay; // final cash earned.
    public GUIText _HighestScore; // highest score.
    public GUIText _presentScore; // present score.
    public GUITexture _healthBar; // healthbar.
    public float _hungerSpeed; // the hunger speed of the shark
    public float _healthBarValue;
    private bool _sharkStarved; // to check death.
    /// <summary>
    /// Latch that stops an empty bar from opening the life pop-up on every frame; it is reset when
    /// a life is granted.
    /// </summary>
    private bool calledDead;
    public GameObject _bubbleMenu; // animation object.
    public GameObject _ray; // animation object.
    public GameObject _sharkBody; // shark texture style.
    public GameObject _starvedPage; // page to unhide when shark gets death.
    public GameObject _pausePage; // pause page for in-game pausing.
    public GameObject _playArea; // spawn area of fish and bombs.
    public GameObject _sharkPlayer;
    public UIparent _levelEndUI;
    public Texture[] _sharkTextures;
    /// <summary>
    /// Counts how many hunger-speed steps have been applied so far, which paces the increases in
    /// Update.
    /// </summary>
    private int _checkCounter;
    private int _hungerCounter;

    // sounds.
    public AudioSource _winMusic;
    public AudioSource _eatingSound;
    public AudioSource _BombSound;

    // joystick.
    public GUITexture _joystick;

    //ads
    public GameObject Btn_Video;
    /// <summary>
    /// Reference screen size that texture sizes are scaled against in GuiTextureSizer.
    /// </summary>
    float GUIPageWidth = 1280f;
	float GUIPageHeight = 800f;
    void OnEnable()
    {
        // Only the first manager to be enabled claims the handle; later ones leave it unchanged.
        if (_gameMgrUW == null)
        {
            _gameMgrUW = this;
        }
    }

    void OnDisable()
    {
        if (_gameMgrUW != null)
        {
            _gameMgrUW = null;
        }
    }

    void Awake() // pre-initialization
    {

    }

    void Start() // post-initialization
    {
        GuiTextureSizer(_joystick);
        // find sounds.
        _winMusic = GameObject.FindGameObjectWithTag("WinMusic").GetComponent<AudioSource>();
        _eatingSound = GameObject.FindGameObjectWithTag("Eating").GetComponent<AudioSource>();
        _BombSound = GameObject.FindGameObjectWithTag("UnderWaterMine").GetComponent<AudioSource>();
        // reset certain values.
        _cashDisplay.text = " ";
        _checkCounter = -1;
        _hungerCounter = 0;
        // select the appropriate shark.
        if (StaticVariables._sharkSelected == 1)
        {
            // A _sharkSelected value from 1 to 5 picks texture index 0 to 4; any other value keeps
            // the material's current texture.
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[0];
        }
        else if (StaticVariables._sharkSelected == 2)
        {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[1];
        }
        else if (StaticVariables._sharkSelected == 3)
        {
            print("Entered 3rd Texture");
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[2];
        }
        else if (StaticVariables._sharkSelected == 4)
        {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[3];
        }
        else if (StaticVariables._sharkSelected == 5)
        {
            _sharkBody.GetComponent<Renderer>().material.mainTexture = _sharkTextures[4];
        }
        // healthbar value.
        _healthBarValue = _healthBar.pixelInset.height;
        // For example, a 200 px bar gives 200 / 100 * 10 = 20, which Update turns into a drain of
        // 0.25 * 20 = 5 px per second.
        _hungerSpeed = _healthBarValue / 100 * 10; // the * 10 is an extra speed that makes it 10 times faster.
        // set shark life.
        calledDead = false;
        StaticVariables._sharkDead = false;
        _sharkStarved = false;
        // set level score.
        StaticVariables._levelScore = 0; // reset level score.
        // set pause.
        _pausePage.SetActive(false);

        // Ads are requested only when an AdsManager instance exists.
        if (AdsManager.myScript != null)
        {
            AdsManager.myScript.IngameAd(StaticVariables._sharkSelected);
            AdsManager.HideGPlusBtn();
        }
        print("calling add in INGAME");
    }

    void Update() // update cycle.
    {
        // hunger speed increases after an amount of time.
        if (Time.timeSinceLevelLoad > 1)
        {
            // The target step count is the number of whole 300-second periods since load. Each
            // frame adds at most one step and 2 to the speed, so at 300 s the count reaches 1 and
            // the speed goes from 20 to 22.
            if (_hungerCounter < (int)(Time.timeSinceLevelLoad / 300))
            {
                _hungerCounter++;
                _hungerSpeed += 2;
            }
        }

        // in-game cash display.
        if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
        {
            _inCashDisplay.text = "250";
        }
        else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
        {
            _inCashDisplay.text = "500";
        }
        else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
        {
            _inCashDisplay.text = "750";
        }
        else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
        {
            _inCashDisplay.text = "1000";
        }
        else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
        {
            _inCashDisplay.text = "2000";
        }
        else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 8000)
        {
            _inCashDisplay.text = "2500";
        }
        else if (StaticVariables._levelScore >= 8000)
        {
            _inCashDisplay.text = "4000";
        }
        else if (StaticVariables._levelScore < 500)
        {
            _inCashDisplay.text = "0";
        }
        // level score counter/display.
        _scoreCount.text = StaticVariables._levelScore.ToString();

        // healthbar-shark hunger.
        if (_healthBar.pixelInset.height > 0)
        {
            // The drain is scaled by deltaTime, so it does not depend on frame rate; height can go
            // below zero and is caught by the else branch on the next frame.
            _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBar.pixelInset.height - (0.25f * Time.deltaTime * _hungerSpeed));
        }
        // healthbar empty - shark dead.
        else if (!calledDead)
        {
            // Set before the pop-up opens, so the branch runs only once until VideoSuccesGiveLife
            // clears it.
            calledDead = true;
            AskLifeWithVideo();
        }
    }

    public void AskLifeWithVideo()
    {
        PopUpScript.myScript.PopUpTime_In();
    }

    /// <summary>
    /// Declining the extra life marks the shark dead and runs the fail sequence after 2 seconds,
    /// which leaves time for the pop-up to close.
    /// </summary>
    public void Call_LFRejectedVideo()
    {
        PopUpScript.myScript.PopUp_Out();
        StaticVariables._sharkDead = true;
        Invoke("GameFailUnderWater", 2.0f);
    }

    public void VideoSuccesGiveLife()
    {
        // Re-arms the empty-bar check and adds a flat 100 px, which is not clamped to the cap.
        // Draining starts again from the new height.
        calledDead = false;
        _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBar.pixelInset.height + 100f);
        PopUpScript.myScript.PopUp_Out();
    }
    public void FishEaten(float _gainHealth)
    {
        if (!_eatingSound.isPlaying)
        {

            // Skipped while the sound is already playing, so eating several fish in a row does not
            // restart it.
            _eatingSound.Play(); // eating sound.        
        }
        // check if health bar is full or not.
        if (_healthBar.pixelInset.height < _healthBarValue)
        {
            // health increases after a fish is eaten.
            _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBar.pixelInset.height + _gainHealth);
            // limit- cannot go past a certain point.
            if (_healthBar.pixelInset.height > _healthBarValue)
            {
                _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBarValue);
            }
        }
    }

    /// <summary>
    /// Health is subtracted without a lower bound; Update treats a height of zero or less as empty
    /// on its next frame.
    /// </summary>
    public void WaterMineDamage(float _minusHealth)
    {
        _BombSound.Play(); // water mine sound.
        // camera shake animation.
        iTween.ShakePosition(Camera.main.gameObject,
                             iTween.Hash("x", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));

        iTween.ShakeRotation(Camera.main.gameObject,
                             iTween.Hash("z", 1, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutElastic));

        // Needs _sharkPlayer to carry a SharkController.
        _sharkPlayer.GetComponent<SharkController>().PushEffect();
        // healthbar decreases. 
        _healthBar.pixelInset = new Rect(_healthBar.pixelInset.x, _healthBar.pixelInset.y, _healthBar.pixelInset.width, _healthBar.pixelInset.height - _minusHealth);
    }

    public void ScoreCount(int _score, GameObject fishAte)
    {
        // The enabled renderer acts as a "not yet eaten" flag, and disabling it means the same
        // fish cannot be scored twice.
        if (fishAte.GetComponent<SkinnedMeshRenderer>().enabled == true)
        {
            fishAte.GetComponent<SkinnedMeshRenderer>().enabled = false; // disable fish.
            StaticVariables._levelScore += _score; // increases number of fish eaten.
        }
        print("score: " + StaticVariables._levelScore);
    }

    public void GameFailUnderWater()
    {
        // Pops in the video button after 1.2 seconds, matching the delay before LevelFailed.
        iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 1.2f, "easetype", iTween.EaseType.linear));
        // win music plays.
        if (!_winMusic.isPlaying)
        {

            _winMusic.Play();
        }
        // cash earned.
        if (StaticVariables._levelScore >= 500 && StaticVariables._levelScore < 1000)
        {
            _cashDisplay.text = "250";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 250);
        }
        else if (StaticVariables._levelScore >= 1000 && StaticVariables._levelScore < 1500)
        {
            _cashDisplay.text = "500";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500);
        }
        else if (StaticVariables._levelScore >= 1500 && StaticVariables._levelScore < 2000)
        {
            _cashDisplay.text = "750";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750);
        }
        else if (StaticVariables._levelScore >= 2000 && StaticVariables._levelScore < 3000)
        {
            _cashDisplay.text = "1000";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000);
        }
        else if (StaticVariables._levelScore >= 3000 && StaticVariables._levelScore < 4000)
        {
            _cashDisplay.text = "2000";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2000);
        }
        else if (StaticVariables._levelScore >= 4000 && StaticVariables._levelScore < 8000)
        {
            _cashDisplay.text = "2500";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 2500);
        }
        else if (StaticVariables._levelScore >= 8000)
        {
            _cashDisplay.text = "4000";
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 4000);
        }
        else if (StaticVariables._levelScore < 500)
        {
            _cashDisplay.text = "0";
        }

        // reveal ui.
        _playArea.SetActive(false);
        _levelEndUI.MoveInGUI();
        _sharkStarved = true;
        // animation.
        iTween.ScaleTo(_bubbleMenu.gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 1,
                                                            "delay", 0.2, "easetype", iTween.EaseType.easeInOutSine));
        iTween.ScaleTo(_ray.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1,
                                                    "delay", 0.8, "easetype", iTween.EaseType.easeInOutSine));
        // The highest and present score fields both receive the level score.
        _HighestScore.text = StaticVariables._levelScore.ToString();
        _presentScore.text = StaticVariables._levelScore.ToString();
        print("Level Failed");
        // Delayed so the end-screen animations start before the level-fail ad request.
        Invoke("LevelFailed", 1.2f);

    }
    private void LevelFailed()
    {
        print("calling add in LEVEL FAIL");
        if (AdsManager.myScript != null)
        {
            AdsManager.myScript.LevelFailAd(StaticVariables._sharkSelected);
        }
    }
    public void PausePage()
    {
        // set pause on.
        _playArea.SetActive(false);
        _pausePage.SetActive(true);
        // animation.
        iTween.ScaleTo(_bubbleMenu.gameObject, iTween.Hash("x", 0.8, "y", 0.8, "time", 0.2,
                                                            "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
                                                            "ignoretimescale", true));
    }

    public void BackToGame()
    {
        // set pause off.
        _playArea.SetActive(true);
        _pausePage.SetActive(false);
        // animation.
        iTween.ScaleTo(_bubbleMenu.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0,
                                                    "delay", 0, "easetype", iTween.EaseType.easeInOutSine,
                                                    "ignoretimescale", true));
    }
    /// <summary>
    /// Sizes a GUI texture in proportion to the reference page and anchors it at 0,0. A 128 px wide
    /// texture on a 1920 px screen becomes 1920 * (128 / 1280) = 192 px wide.
    /// </summary>
    private void GuiTextureSizer(GUITexture GUITextureName)
	{
		GUITextureName.pixelInset = new Rect(0,0, Screen.width * (GUITextureName.texture.width / GUIPageWidth), Screen.height * (GUITextureName.texture.height/ GUIPageHeight));
	}

}
