/*
 * Runs the main menu scene of a shark game. It switches between the menu, settings, store, play
 * and shark-selection screens by telling UIparent panels to move in or out, and it animates the
 * title, bubbles and sharks with iTween. It also lets the player buy sharks 2–5 with saved cash,
 * or unlock shark 2 by watching rewarded videos. Saved state lives in PlayerPrefs: cash, launch
 * count, bought flags, videos left and the rated flag. State carried between screens lives in
 * StaticVariables and in the static fields _sharkNumber, _surface and _underSea.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour 
{

	/// <summary>
	/// Set by the first instance that is enabled and cleared whenever any instance is disabled, so
	/// callers must null-check it.
	/// </summary>
	public static MenuManager _menuMgr;
	/// <summary>
	/// Shark currently shown in the selection carousel, from 1 to 5; shark n uses _skarkPlayer[n -
	/// 1], and bought flag _sharkBought[n - 2] for n of 2 or more.
	/// </summary>
	public static int _sharkNumber;
	public GameObject _bubblePanel,_underWaterShark,_prevBtn,_nextBtn,_mainCamera;
	/// <summary>
	/// _sharkVisible and _sharkTeeth are walked with the same index, so _sharkTeeth must be at
	/// least as long as _sharkVisible; _skarkPlayer needs five entries.
	/// </summary>
	public GameObject[] _skarkPlayer,_sharkVisible,_sharkTeeth;
	public UIparent _settingsPage,_playGame,_storePage,_menuPage;
	public UIparent _sharkDisplay,_sharkSelection;
	public UIparent _shark1,_shark2,_shark3,_shark4,_shark5;
	public bool _buttonPressed;
	/// <summary>
	/// _surface is set when the selection screen opens and tells BackToTheme to slide the current
	/// shark away; _underSea is set by SharkDisplay.
	/// </summary>
	public static bool _surface,_underSea;
	public GUIText _cashText,_shark2Price,_shark3Price,_shark4Price,_shark5Price;
	public GUITexture _sharkBougt,_notEnoughMoney,buy1,buy2,buy3,buy4, _shark2Bubble,_shark3Bubble,
	_shark4Bubble,_shark5Bubble,_lock,_menuTitle,_menuBubble;
	/// <summary>
	/// PlayerPrefs key holding how many rewarded videos are still needed to unlock shark 2.
	/// </summary>
	public static string videosKey = "videosWatched";
	public GameObject mg_showSharkBuy ,mg_showRateMe , Panel_BuyShark2 ;
	public HideWhenUnlocked mscript_checkSharks;
	public GameObject Btn_VideoInStore ;
	public GameObject Btn_Video ;
	public Text Text_5Video ;

	/// <summary>
	/// Saved by WatchVideo before the ad is shown, so whatever handles the reward can tell which
	/// button asked for the video.
	/// </summary>
	public static int selectedVideoType = 0 ;

	void OnEnable()
	{
		if (_menuMgr == null)
		{
			_menuMgr = this;
		}

		// sv_gameStarted is static, so the launch counter goes up once per run of the app, not
		// each time this menu is enabled. The first launch stores 1, and later launches add 1 to
		// the saved value.
		if (StaticVariables.sv_gameStarted == false) {
			StaticVariables.sv_gameStarted = true;

			if (PlayerPrefs.HasKey (SharkGameEnum._noOfOpen) == false) {
				PlayerPrefs.SetInt (SharkGameEnum._noOfOpen, 1);
			} else {
				PlayerPrefs.SetInt (SharkGameEnum._noOfOpen, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) + 1);
			}
		}
	}

	void OnDisable()
	{
		if (_menuMgr != null)
		{
			_menuMgr = null;
		}
	}
	
	/// <summary>
	/// Hides both purchase popups and the menu bubble at once (time 0) and collapses the bubble
	/// panel to zero scale before any screen is shown.
	/// </summary>
	void Awake()
	{
		iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeInOutSine
											         ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
		iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeInOutSine
											         ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		
		
	}
	
	
	
	/// <summary>
	/// Hides every shark body and its teeth, shows saved cash, then opens either the selection
	/// screen or the main menu, based on StaticVariables._goToMenu.
	/// </summary>
	void Start ()
	{	
		StaticVariables._presentKillTask = 1;
		Input.multiTouchEnabled = false;
		for(int s = 0; s < _sharkVisible.Length; s++)
		{
			_sharkVisible[s].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[s].gameObject.SetActive(false);
		}
		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
		// A scene that asks to return to shark selection skips the main menu. The flag is then
		// changed to "LevelSelection", so this jump happens only once per request.
		if(StaticVariables._goToMenu == "SharkSelection")
		{
			iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		
			SharkSelection();
			StaticVariables._goToMenu= "LevelSelection";
		}
		else
		{
			MenuUI();
		}
		_buttonPressed = false;
		_underSea = false;
		_sharkNumber = 1;
		Time.timeScale = 1;
		
		// The rate prompt is shown 2 seconds after start on even launch counts, until the player
		// rates the game. For example, launch 4 gives 4 % 2 == 0 and shows it, while launch 5 does
		// not.
		if(PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) % 2 == 0 && PlayerPrefs.GetString(SharkGameEnum._ratedGame) != "true")
		{

			Invoke("RateGameNow", 2f);
		}

		CheckForVideoAvailablity ();

		if(AdsManager.myScript != null)
		{
			AdsManager.myScript.MenuAd(PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
		}
	}

	void FirstTimeAuthentication()
	{
		AdsManager.myScript.GP_Authentication();
	}

	void CheckSignInDelay()
	{
	}



	public void CheckSignInText()
	{

	}

	/// <summary>
	/// Cash is read again every frame, so purchases and rewards made elsewhere show up without an
	/// explicit refresh.
	/// </summary>
	void Update()
	{

		_cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
	}
	
	
	
	/// <summary>
	/// Leaves the main menu for the play screen. It shrinks the bubble panel, fades the menu
	/// bubble, and slides the title off to the left while every other panel moves out.
	/// </summary>
	public void PlayButton()
	{
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0,"y",0,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		
		// The title takes 2 seconds to reach x -20.64811. TitlePosiReset then snaps it to x
		// 3.710352 and places the carousel neighbours; the same tween is used by SettingsButton
		// and StoreButton.
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.64811f,"time",2,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
		_sharkSelection.MoveOutGUI();
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveInGUI();
		_storePage.MoveOutGUI();

		if(AdsManager.myScript != null)
		{
			AdsManager.HideGPlusBtn();
		}
	}
	
	/// <summary>
	/// Opens settings. Unlike PlayButton, it grows the bubble panel back to full scale after a 0.2
	/// second delay, once the other panels have started leaving.
	/// </summary>
	public void SettingsButton()
	{
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.64811f,"time",2,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
		_menuPage.MoveOutGUI();
		_settingsPage.MoveInGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.2f,"easetype",iTween.EaseType.easeInOutSine));
		if(AdsManager.myScript != null)
		{
			AdsManager.HideGPlusBtn();
		}
	}
	
	/// <summary>
	/// Opens the store and grows the in-store video button, which MenuUI shrinks again when
	/// returning to the menu.
	/// </summary>
	public void StoreButton()
	{
		iTween.ScaleTo(Btn_VideoInStore.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.2f,"easetype",iTween.EaseType.easeInOutSine));
		
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",-20.64811f,"time",2,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		_menuPage.MoveOutGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveInGUI();
		if(AdsManager.myScript != null)
		{
			AdsManager.HideGPlusBtn();
		}
	}
	
	/// <summary>
	/// Restores the main menu. It turns the popup textures and the bubble renderer back on, since
	/// they are still transparent or zero-scale from Awake, then fades the bubble to half alpha
	/// after 0.8 seconds and brings the title back to x 0.2.
	/// </summary>
	public void MenuUI()
	{
		// Sharks are hidden after 1 second, which gives panels leaving the screen time to clear.
		Invoke("SharkOff", 1f);
		_notEnoughMoney.GetComponent<GUITexture>().enabled = true;
		_sharkBougt.GetComponent<GUITexture>().enabled = true;
		_menuBubble.GetComponent<GUITexture>().enabled = true;
		_bubblePanel.gameObject.GetComponent<Renderer>().enabled = true;
		// Invoke and iTween both run on scaled time, so a zero time scale left by gameplay would
		// freeze the menu.
		Time.timeScale = 1;
		iTween.ScaleTo(_bubblePanel.gameObject,iTween.Hash("x",0,"y",0,"time",0,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		iTween.FadeTo(_menuBubble.gameObject,iTween.Hash("alpha",0.5f,"time",1,"delay",0.8f,"easetype",iTween.EaseType.easeInOutSine));
		iTween.MoveTo(_menuTitle.gameObject,iTween.Hash("x",0.2f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		_menuPage.MoveInGUI();
		_settingsPage.MoveOutGUI();
		_playGame.MoveOutGUI();
		_storePage.MoveOutGUI();

		iTween.ScaleTo(Btn_VideoInStore.gameObject,iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
		if(AdsManager.myScript != null)
		{
			AdsManager.ShowGPlusBtn();
		}
	}

	
	/// <summary>
	/// Called when a title or shark tween finishes. It resets the title's x and moves the
	/// neighbours of the current shark to x -53.02177, using _underWaterShark's y and z, so the
	/// next ChangeShark can slide them in.
	/// </summary>
	public void TitlePosiReset()
	{	
		
		_menuTitle.gameObject.transform.position = new Vector3(3.710352f,_menuTitle.gameObject.transform.position.y,_menuTitle.gameObject.transform.position.z);
		// Neighbours are one index either side of the current shark. For example, _sharkNumber 3
		// (index 2) places indices 1 and 3, while shark 1 and shark 5 have only one neighbour
		// each.
		if(_sharkNumber == 1)
		{
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber == 2)
		{
			_skarkPlayer[0].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber == 3)
		{
			_skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber == 4)
		{
			_skarkPlayer[4].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
			_skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		}
		else if(_sharkNumber == 5)
		{
			_skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		}
	}
	
	
	/// <summary>
	/// Opens the shark carousel at shark 1. It refreshes the lock and purchase graphics first, so
	/// the first ChangeShark sees the current bought flags.
	/// </summary>
	public void SharkSelection()
	{
		CheckShark();
		SharkCheck();
		_sharkNumber = 1;
		_prevBtn.gameObject.SetActive(false);
		_surface = true;
		_sharkSelection.MoveInGUI();
		_playGame.MoveOutGUI();
		// 2 matches neither branch value in ChangeShark, so only the incoming shark is animated
		// and no shark is sent off to the right.
		ChangeShark(2);
		Invoke("SharkOn", .2f);

		// Counts visits to this screen. Every third visit (3, 6, 9…) shows the buy-shark popup
		// after 2 seconds, unless all four purchasable sharks have been bought.
		StaticVariables.sv_showShark++;
		if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1 &&
		    PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1 &&
		    PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1 &&
		    PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1) {
			StaticVariables.sv_allSharksUnlocked = true;
		}
		if(StaticVariables.sv_showShark % 3 == 0 && !StaticVariables.sv_allSharksUnlocked)
		{
			Invoke("ShowSharkPopup", 2f);
		}
		Btn_Video.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// Sets the underwater shark to x -53.02177 and slides it to the centre at x -4.425316 over 1
	/// second, while the display panel replaces the play panel.
	/// </summary>
	public void SharkDisplay()
	{
		_underSea = true;
		_underWaterShark.gameObject.transform.position = new Vector3(-53.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		_playGame.MoveOutGUI();
		_sharkDisplay.MoveInGUI();
		iTween.MoveTo(_underWaterShark.gameObject,iTween.Hash("x",-4.425316f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// Returns from selection or display to the play screen. The shark renderers are turned off
	/// after 1 second, which matches the length of the exit tween below.
	/// </summary>
	public void BackToTheme()
	{
		Invoke("SharkOff", 1f);
		_lock.GetComponent<GUITexture>().enabled = false;
		print("back surface: " + _surface);
		_sharkSelection.MoveOutGUI();
		_sharkDisplay.MoveOutGUI();
		_playGame.MoveInGUI();
		_shark1.MoveOutGUI();
		_shark2.MoveOutGUI();
		_shark3.MoveOutGUI();
		_shark4.MoveOutGUI();
		_shark5.MoveOutGUI();
		// The shark is animated out only when the carousel was opened on the surface. It moves to
		// x 100, and SetSharkPosi then parks all five sharks.
		if(_surface)
		{
			_surface = false;
			if(_sharkNumber == 1)
			{
				iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														   ,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			}
			else if(_sharkNumber == 2)
			{
				iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														   ,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			}
			else
			if(_sharkNumber == 3)
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														   ,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			}
			else
			if(_sharkNumber == 4)
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														   ,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			}
			else
			if(_sharkNumber == 5)
			{
				iTween.MoveTo(_skarkPlayer[4].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														   ,"OnComplete","SetSharkPosi","OnCompleteTarget",this.gameObject));
			}
		}

		Btn_Video.gameObject.SetActive (false);
	}
	

	
	/// <summary>
	/// Shows shark _sharkNumber, which the caller must set first. _nextButton tells which neighbour
	/// is leaving: 1 sends the lower-numbered shark out and 0 the higher-numbered one. Any other
	/// value only brings the current shark in.
	/// </summary>
	public void ChangeShark(int _nextButton)
	{
		CheckLockUI();
		// Prev is hidden on shark 1 and next on shark 5, which keeps _sharkNumber within 1–5 as
		// long as the buttons are the only way to step it.
		if(_sharkNumber>1)
		{
			_prevBtn.gameObject.SetActive(true);
	
		}
		else
		{
			_prevBtn.gameObject.SetActive(false);		
		}
		if(_sharkNumber<5)
		{
			_nextBtn.gameObject.SetActive(true);
			
		}
		else
		{
			_nextBtn.gameObject.SetActive(false);		
		}
		// Each branch slides the current shark to centre x -4.425316 over 1 second and sends the
		// leaving shark to x 100, where TitlePosiReset repositions the sharks once it arrives.
		if(_sharkNumber == 1)
		{
			iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x",-4.425316f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
			// CheckLockUI runs again after the 1 second slide, in case a purchase or reward
			// changed the flags while the shark was moving.
			Invoke("CheckLockUI", 1f);
			_shark1.MoveInGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			iTween.MoveTo(Panel_BuyShark2.gameObject,iTween.Hash("x",1500,"time",1,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeInOutSine));
			// For shark 1, the leaving shark is moved only when _buttonPressed is set; the other
			// sharks do not check it.
			if(_buttonPressed)
			{
				if(_nextButton == 1)
				{
					iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
																,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				}
				else
				if(_nextButton == 0)
				{
					iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
															,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				}
			}
		}
		else
		if(_sharkNumber == 2)
		{
			iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x",-4.425316f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
			Invoke("CheckLockUI", 1f);
			// The buy-with-videos panel is moved on screen (local x 372) only for shark 2; every
			// other shark sends it to local x 1500.
			iTween.MoveTo(Panel_BuyShark2.gameObject,iTween.Hash("x",372,"time",1,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeInOutSine));
			_shark2.MoveInGUI();
			_shark4.MoveOutGUI();
			_shark5.MoveOutGUI();
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[0].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				_shark1.MoveOutGUI();
			}
			else
			if(_nextButton == 0)
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				_shark3.MoveOutGUI();
			}
		}
		else
		if(_sharkNumber == 3)
		{
			iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x",-4.425316f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
			Invoke("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark3.MoveInGUI();
			_shark5.MoveOutGUI();
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[1].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				_shark2.MoveOutGUI();
				iTween.MoveTo(Panel_BuyShark2.gameObject,iTween.Hash("x",1500,"time",1,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeInOutSine));
			}
			else
			if(_nextButton == 0)
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				_shark4.MoveOutGUI();
			}
		}
		else
		if(_sharkNumber == 4)
		{
			iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x",-4.425316f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
			Invoke("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark4.MoveInGUI();
			iTween.MoveTo(Panel_BuyShark2.gameObject,iTween.Hash("x",1500,"time",1,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeInOutSine));
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[2].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				_shark3.MoveOutGUI();
			}
			else
			if(_nextButton == 0)
			{
				iTween.MoveTo(_skarkPlayer[4].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				_shark5.MoveOutGUI();
			}
		}
		else
		if(_sharkNumber == 5)
		{
			iTween.MoveTo(_skarkPlayer[4].gameObject,iTween.Hash("x",-4.425316f,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine));
			Invoke("CheckLockUI", 1f);
			_shark1.MoveOutGUI();
			_shark2.MoveOutGUI();
			_shark3.MoveOutGUI();
			iTween.MoveTo(Panel_BuyShark2.gameObject,iTween.Hash("x",1500,"time",1,"delay",0,"islocal",true,"easetype",iTween.EaseType.easeInOutSine));
			_shark5.MoveInGUI();
			if(_nextButton == 1)
			{
				iTween.MoveTo(_skarkPlayer[3].gameObject,iTween.Hash("x",100,"time",1,"delay",0,"easetype",iTween.EaseType.easeInOutSine
														,"OnComplete","TitlePosiReset","OnCompleteTarget",this.gameObject));
				_shark4.MoveOutGUI();
			}
		}
		
	}
	
	/// <summary>
	/// Called when BackToTheme's exit tween finishes. It moves all five sharks to x -63.02177,
	/// which is past the x -53.02177 used for neighbours, with the underwater shark's y and z.
	/// </summary>
	void SetSharkPosi()
	{
		print("SetSharkPosi Called");
		_skarkPlayer[0].gameObject.transform.position = new Vector3(-63.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[1].gameObject.transform.position = new Vector3(-63.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[2].gameObject.transform.position = new Vector3(-63.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[3].gameObject.transform.position = new Vector3(-63.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
		_skarkPlayer[4].gameObject.transform.position = new Vector3(-63.02177f,_underWaterShark.gameObject.transform.position.y,_underWaterShark.gameObject.transform.position.z);
	}
	
	/// <summary>
	/// Prices rise by 5000 per shark: shark 2 costs 5000, 3 costs 10000, 4 costs 15000 and 5 costs
	/// 20000. The bought flag written is index sharkbuy - 2. Any other value does nothing.
	/// </summary>
	public void BuyShark(int sharkbuy)
	{
		// Example: with 7000 cash, buying shark 2 leaves 2000 and sets _sharkBought[0] to 1, while
		// buying shark 3 only shows the not-enough-money popup. Both popups fade out through
		// PopUpClose.
		if(sharkbuy == 2)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 5000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 5000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0],1);
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
			}	
		}
		else
		if(sharkbuy == 3)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 10000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 10000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1],1);
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
			}	
		}
		else
		if(sharkbuy == 4)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 15000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 15000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[2],1);
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
			}	
		}
		else
		if(sharkbuy == 5)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 20000)
			{
				PlayerPrefs.SetInt(SharkGameEnum._inGameCash,PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 20000);
				PlayerPrefs.SetInt(SharkGameEnum._sharkBought[3],1);
				iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
												   ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
			}	
		}
	}
	
	/// <summary>
	/// Completion callback of every popup fade. It fades both popups to zero after a 0.2 second
	/// delay, whichever one was shown.
	/// </summary>
	void PopUpClose()
	{
		iTween.FadeTo(_notEnoughMoney.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.2f,"easetype",iTween.EaseType.easeInOutSine));
		iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",0.2f,"easetype",iTween.EaseType.easeInOutSine));
	}

	/// <summary>
	/// Clears the price text and hides the buy button and bubble for each shark already bought. It
	/// never turns them back on, so the scene's starting state is what unbought sharks show.
	/// </summary>
	public void SharkCheck()
	{
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
		{
			_shark2Price.text = string.Empty;
			buy1.GetComponent<GUITexture>().enabled = false;
			_shark2Bubble.GetComponent<GUITexture>().enabled = false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
		{
			_shark3Price.text = string.Empty;
			buy2.GetComponent<GUITexture>().enabled = false;
			_shark3Bubble.GetComponent<GUITexture>().enabled = false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
		{
			_shark4Price.text = string.Empty;
			buy3.GetComponent<GUITexture>().enabled = false;
			_shark4Bubble.GetComponent<GUITexture>().enabled = false;
		}
		if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
		{
			_shark5Price.text = string.Empty;
			buy4.GetComponent<GUITexture>().enabled = false;
			_shark5Bubble.GetComponent<GUITexture>().enabled = false;

		}
	}
	/// <summary>
	/// Shows the lock texture only when the current shark is not bought; shark 1 is never locked.
	/// </summary>
	public void CheckLockUI()
	{
		if(_sharkNumber == 1)
		{
			_lock.GetComponent<GUITexture>().enabled = false;

		}
		else
		if(_sharkNumber == 2)
		{
			// Once shark 2 is owned, its video-unlock panel is deactivated here as well as
			// unlocked.
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
				Panel_BuyShark2.gameObject.SetActive(false);
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}
		}
		else
		if(_sharkNumber == 3)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}
		}
		else
		if(_sharkNumber == 4)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}
		}
		else
		if(_sharkNumber == 5)
		{
			if(PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
			{
				_lock.GetComponent<GUITexture>().enabled = false;
			}
			else
			{
				_lock.GetComponent<GUITexture>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Hides each shark's renderer and teeth; SharkOn below reverses it.
	/// </summary>
	void SharkOff()
	{
		for(int s = 0; s < _sharkVisible.Length; s++)
		{
			_sharkVisible[s].GetComponent<Renderer>().enabled = false;
			_sharkTeeth[s].gameObject.SetActive(false);
		}
	}
	void SharkOn()
	{
		for(int s = 0; s < _sharkVisible.Length; s++)
		{
			_sharkVisible[s].GetComponent<Renderer>().enabled = true;
			_sharkTeeth[s].gameObject.SetActive(true);
		}
	}

	public void ShowSharkPopup()
	{
		mg_showSharkBuy.SetActive(true);
	}
	
	public void RemovePopUp()
	{
		mg_showSharkBuy.SetActive(false);
	}
	/// <summary>
	/// Shows the rating popup unless the player declined it while the static sv_noRate flag stayed
	/// set.
	/// </summary>
	public void RateGameNow()
	{
		if(!StaticVariables.sv_noRate)
		{
			mg_showRateMe.SetActive(true);
		}
	}
	/// <summary>
	/// Opens the store page built from ImageLoader's package name, and saves the rated flag so
	/// Start stops scheduling the prompt.
	/// </summary>
	public void RateYes()
	{
		mg_showRateMe.SetActive(false);
		Application.OpenURL("market://details?id="+ImageLoader.mee.gamePackageName);
		PlayerPrefs.SetString(SharkGameEnum._ratedGame, "true");
	}
	
	/// <summary>
	/// Declining only sets a static flag, so the saved launch count can still bring the prompt back
	/// once the flag is reset.
	/// </summary>
	public void RateNo()
	{
		mg_showRateMe.SetActive(false);
		StaticVariables.sv_noRate = true;
	}

	public void CheckShark()
	{
		mscript_checkSharks.UnlockCheck();
	}


	/// <summary>
	/// The first run starts the counter at 5 videos; after that the saved count is kept.
	/// </summary>
	void CheckForVideoAvailablity()
	{
		if (PlayerPrefs.HasKey (videosKey) == false) {
			PlayerPrefs.SetInt(videosKey, 5 );
		}

		SetVideoCount ();
	}


	/// <summary>
	/// The label is left unchanged when no videos remain, so it keeps the last count it showed.
	/// </summary>
	void SetVideoCount()
	{
		if (PlayerPrefs.GetInt (videosKey) > 0) {
			Text_5Video.text = "Watch " + PlayerPrefs.GetInt (videosKey, 5) + " Videos to\nUnlock the Shark";
		}
	}

	/// <summary>
	/// Rewarded video playback is handed to GoogleMobileAdsDemoScript.myScript, which must exist
	/// when this is called.
	/// </summary>
	public void WatchVideo(int type)
	{
		selectedVideoType = type;

		GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo ();
	}


	/// <summary>
	/// Takes one video off the saved count, updates the label, and when the count reaches 0 or
	/// less, marks shark 2 as bought and shows the bought popup. Example: a count of 1 becomes 0,
	/// which unlocks shark 2 and returns "0".
	/// </summary>
	public string watchSuccess()
	{

		Debug.Log ("watchSuccess::");
		int coutToWatch = PlayerPrefs.GetInt (videosKey, 5);
		coutToWatch -= 1;
		PlayerPrefs.SetInt (videosKey, coutToWatch );

		SetVideoCount ();

		
		Debug.Log ("Videos To watch:: "+PlayerPrefs.GetInt (videosKey, 5));

		// CheckLockUI and SharkCheck run right away so the lock and the buy graphics update
		// without reopening the screen.
		if (PlayerPrefs.GetInt (videosKey, 5) <= 0) {

			PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0],1);
			iTween.FadeTo(_sharkBougt.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype",iTween.EaseType.easeInOutSine
			                                                 ,"Oncomplete","PopUpClose","OnCompleteTarget",this.gameObject));
			_lock.GetComponent<GUITexture>().enabled = false;	

			CheckLockUI();
			SharkCheck();
		}

		// Returns the remaining count as a string; it can go below zero if more rewards arrive
		// after the unlock.
		return PlayerPrefs.GetInt (videosKey, 5) + "";
	}
}
