/*
 * Runs the level-select screen. A released click is raycast into the scene, and an island object
 * named Level_n loads level n through LoadingScene only when the stored unlocked-island count is
 * at least n. ChangeLevelView turns the camera rig to the view held in _cameraNumber and shows a
 * lock icon after the turn. On some visits an unlock popup opens, and it blocks level clicks
 * through the shared popUpEnabled flag until it is closed.
 */
using UnityEngine;

public class CamLevelSelection : MonoBehaviour {
	
	public int 						_cameraNumber;
	
	public Transform				_camLvl1, _camLvl2, _camLvl3, _camLvl4, _camLvl5;
	public GUITexture 				_lock;
	
	public GUITexture				btn_nextLvl, btn_prevLvl;
	
	public UIparent					_levelSelectUI;
	
	
	/// <summary>
	/// Set in Start so other scripts can reach the active instance. It is null until this object's
	/// Start has run.
	/// </summary>
	public static CamLevelSelection _camLSscript;
	
	public GameObject mg_levelPop;
	
	public HideWhenUnlocked mscript_Levels;
	
	void Start(){
		
		CheckLevels();
		mg_levelPop.SetActive(false);
		StaticVariables.popUpEnabled = false;
		
		Time.timeScale = 1.0f;
		_cameraNumber = 1;
		_camLSscript = this;
		_levelSelectUI.MoveInGUI();	
		
		_lock.GetComponent<GUITexture>().enabled = false;
		
		_cameraNumber = 1;
		
		// This counter survives scene loads. With the check below, the popup shows on visits 3, 6,
		// 9 and so on, unless five or more islands are unlocked.
		StaticVariables.sv_showLevel ++;
		if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5)
        {
			StaticVariables.sv_allLevelsUnlocked = true;
		}
		
		if(StaticVariables.sv_showLevel % 3 == 0 && !StaticVariables.sv_allLevelsUnlocked)
        {	
			// popUpEnabled stays false during these 2 seconds, so clicks on levels still work in
			// that window.
			Invoke ("LevelShowUnlock" , 2f);
		}
	}
	
	void Update(){
		
		RaycastHit rc;
		Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		
		if (Input.GetMouseButtonUp (0)) {
			
			// 500 is the maximum ray distance. Hits are matched only by transform name, so the
			// level objects must be named Level_1 to Level_5.
			if(Physics.Raycast(myRay, out rc, 500) && StaticVariables.popUpEnabled == false){
				
				if(rc.transform.name == "Level_1"){					
					StaticVariables._levelSelected = 1;
					StaticVariables._loadScene = "Level1";
					Application.LoadLevel("LoadingScene");
					
					print("Level" + StaticVariables._levelSelected);
				}
				
				else if(rc.transform.name == "Level_2" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2){
					StaticVariables._levelSelected = 2;
					StaticVariables._loadScene = "Level2";
					Application.LoadLevel("LoadingScene");
					
					print("Level" + StaticVariables._levelSelected);
				}
				
				else if(rc.transform.name == "Level_3" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3){
					StaticVariables._levelSelected = 3;
					StaticVariables._loadScene = "Level3";
					Application.LoadLevel("LoadingScene");
					
					print("Level" + StaticVariables._levelSelected);
				}
				
				else if(rc.transform.name == "Level_4" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4){
					StaticVariables._levelSelected = 4;
					StaticVariables._loadScene = "Level4";
					Application.LoadLevel("LoadingScene");
					
					print("Level" + StaticVariables._levelSelected);
				}
				
				else if(rc.transform.name == "Level_5" && PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked)>=5){
					StaticVariables._levelSelected = 5;
					StaticVariables._loadScene = "Level5";
					Application.LoadLevel("LoadingScene");
					
					print("Level" + StaticVariables._levelSelected);
				}
			}
		}
	}
	
	/// <summary>
	/// The caller sets _cameraNumber to 1–5 first; any other value only re-enables both buttons.
	/// The yaw targets step by about 72 degrees per view.
	/// </summary>
	public void ChangeLevelView(){  //To next and previous level box
		
		btn_nextLvl.enabled = true;
		btn_prevLvl.enabled = true;
		
		if (_cameraNumber == 1){
			btn_prevLvl.enabled = false;
			
			iTween.RotateTo(this.gameObject, iTween.Hash("y",  0,"time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			_lock.GetComponent<GUITexture>().enabled = false;
		}
		
		else if (_cameraNumber == 2){
			iTween.RotateTo(this.gameObject, iTween.Hash("y",  73,"time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));	
			// The 1-second delay matches the 1-second rotation, so the lock icon updates when the
			// view arrives.
			Invoke ("LockCheck" , 1f);	
		}
		
		else if (_cameraNumber == 3){
			iTween.RotateTo(this.gameObject, iTween.Hash("y",  145,"time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));	
			Invoke ("LockCheck" , 1f);	
		}
		
		else if (_cameraNumber == 4){
			iTween.RotateTo(this.gameObject, iTween.Hash("y",  217.5,"time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke ("LockCheck" , 1f);	
		}
		
		else if (_cameraNumber == 5){
			btn_nextLvl.enabled = false;
			
			iTween.RotateTo(this.gameObject, iTween.Hash("y",  289.5,"time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke ("LockCheck" , 1f);
		}	
	}
	
	/// <summary>
	/// Uses the same rule as level clicks: the lock shows when the unlocked count is below the view
	/// number. View 1 is handled in ChangeLevelView.
	/// </summary>
	void LockCheck(){  //To show lock when the level isnt unlocked
		
		if(_cameraNumber == 2){
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 2 )
				_lock.GetComponent<GUITexture>().enabled = false;
			
			else 
				_lock.GetComponent<GUITexture>().enabled = true;
		}
		
		if(_cameraNumber == 3){
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 3 )
				_lock.GetComponent<GUITexture>().enabled = false;
			
			else 
				_lock.GetComponent<GUITexture>().enabled = true;
			
		}
		
		if(_cameraNumber == 4){
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 4 )
				_lock.GetComponent<GUITexture>().enabled = false;
			
			else 
				_lock.GetComponent<GUITexture>().enabled = true;
			
		}
		
		if(_cameraNumber == 5){
			if(PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked) >= 5 )
				_lock.GetComponent<GUITexture>().enabled = false;
			
			else 
				_lock.GetComponent<GUITexture>().enabled = true;
			
		}
	}
	/// <summary>
	/// The shared flag makes Update ignore level clicks until RemoveUnlockLevel clears it.
	/// </summary>
	public void LevelShowUnlock(){
		mg_levelPop.SetActive(true);
		StaticVariables.popUpEnabled = true;
	}
	
	public void RemoveUnlockLevel()
    {
		mg_levelPop.SetActive(false);
		StaticVariables.popUpEnabled = false;
	}
	
	public void CheckLevels(){
		
		mscript_Levels.UnlockCheck();
		
	}
}
