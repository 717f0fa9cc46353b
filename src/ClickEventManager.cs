/*
 * Sends UI button clicks, identified by object name, to the matching handler. The one-argument
 * overload covers only pause, close and settings. The two-argument overload changes
 * Time.timeScale, writes StaticVariables fields such as _goToMenu, _loadScene and _sharkSelected,
 * and calls singleton managers for menus, camera paths, purchases, rating and quitting. Scene
 * changes usually store the target in StaticVariables._loadScene and then load "LoadingScene".
 */
using UnityEngine;
using System.Collections.Generic;

public class ClickEventManager : MonoBehaviour {
	
	private static Dictionary <string , int> UITagsToEvent = null;
	private static Dictionary <string , int> UIColliderTagsToEvent = null;
	
	public static void CheckGUIClick(string clickedGUI) {
		
		// A null name ends the call before logging or switching; unknown names match no case and
		// do nothing.
		if(clickedGUI == null) {
			return;
		}
		
		Debug.Log(clickedGUI);
		
		switch (clickedGUI) {
			
		case "Btn_Pause":
			print ("PAUSE");
			// A timeScale of 0 freezes time-scaled updates while the pause page is shown;
			// Btn_Close sets it back to 1.
			Time.timeScale = 0;
			GameManagerUW._gameMgrUW.PausePage();
			break;
			
			
		case "Btn_Close":
			
			Time.timeScale = 1;
			GameManagerUW._gameMgrUW.BackToGame();
			break;
			
		case "Btn_Settings":
			Debug.Log ("setting clicked");
			break;
			
		
		}
	}	
	public static void CheckGUIClick(string clickedGUI, GameObject _obj) {
		
		if(clickedGUI == null) {
			return;
		}
		
		Debug.Log(clickedGUI);
		
		switch (clickedGUI) {
			
		case "Btn_Pause":
			print ("PAUSE");
			Time.timeScale = 0;
			GameManagerUW._gameMgrUW.PausePage();
			break;
			
			
		case "Btn_Close":
			
			Time.timeScale = 1;
			GameManagerUW._gameMgrUW.BackToGame();
			break;
			
		case "Btn_Settings":
			// Settings moves the camera along the store path, the same path Btn_Store uses.
			CameraEffect._camPathControl.GoToStore();
			MenuManager._menuMgr.SettingsButton();
			break;
			
		case "Btn_Store":
			CameraEffect._camPathControl.GoToStore();
			MenuManager._menuMgr.StoreButton();
			break;
			
		case "Btn_Play":
			CameraEffect._camPathControl.GoToTheme();
			MenuManager._menuMgr.PlayButton();
			break;
		
		case "Btn_HomeMenu":
			
			CameraEffect._camPathControl.GoToMenuFromStore();
			// _goToMenu records which screen the menu flow should return to or load next.
			StaticVariables._goToMenu = "Home";
			MenuManager._menuMgr.MenuUI();
			break;
		
		case "Btn_BackMenuTheme":
			CameraEffect._camPathControl.GoToMenuFromTheme();
			MenuManager._menuMgr.MenuUI();
			break;
			
		// Surface and UnderWater both set the selected theme (1 or 2) and the scene to reach after
		// shark selection, then open the shark selection screen.
		case "Btn_Surface":
			CameraEffect._camPathControl.GoToMenuFromTheme();
			StaticVariables._goToMenu = "LevelSelection";
			StaticVariables.SelectedTheme = 1;
			MenuManager._menuMgr.SharkSelection();
			MenuManager._menuMgr.SharkCheck();
			break;
			
			
		case "Btn_UnderWater":
			CameraEffect._camPathControl.GoToMenuFromTheme();
			StaticVariables._goToMenu = "UnderWaterScene";
			StaticVariables.SelectedTheme = 2;
			MenuManager._menuMgr.SharkSelection();
			MenuManager._menuMgr.SharkCheck();
			break;
			
			
			
		case "Btn_BackTheme":
			CameraEffect._camPathControl.GoToTheme();
			MenuManager._menuMgr.BackToTheme();
			break;
			
		case "Btn_SelectShark":
			// Shark 1 needs no purchase. Any other shark is checked through the PlayerPrefs key at
			// _sharkBought[_sharkNumber - 2], so shark 3 reads _sharkBought[1].
			if(MenuManager._sharkNumber == 1 || PlayerPrefs.GetInt(SharkGameEnum._sharkBought[MenuManager._sharkNumber - 2]) == 1)
			{
				StaticVariables._sharkSelected = MenuManager._sharkNumber;
				// The destination chosen earlier by the theme buttons becomes the scene the
				// loading scene will open.
				StaticVariables._loadScene = StaticVariables._goToMenu;
				Application.LoadLevel("LoadingScene");
			}
			break;
			
		case "Btn_SharkSelection":
			StaticVariables._goToMenu = "SharkSelection";
			StaticVariables._loadScene = "SharkMenuFinal";
			Application.LoadLevel("LoadingScene");
			break;
			
		
		case "Btn_Retry":
			
			// timeScale keeps its value across level loads, so it is reset to 1 before reloading
			// after a pause.
			Time.timeScale = 1;	
			Application.LoadLevel(Application.loadedLevel);
			break;
			
		case "Btn_RetryLevel":
			
			StaticVariables._retryMission = true;
			Time.timeScale = 1;	
			Application.LoadLevel(Application.loadedLevel);
			break;
			
		
			
		case "Btn_NextShark":
			
			StaticVariables._nextButtonTap = true;
			MenuManager._menuMgr._buttonPressed = true;
			// The shark index only rises while below 5, so it stops at 5.
			if(MenuManager._sharkNumber < 5)
			{
				MenuManager._sharkNumber++;
				MenuManager._menuMgr.ChangeShark(1);
			}
			break;
			
		case "Btn_PrevShark":
			
			StaticVariables._nextButtonTap = true;
			// The index only falls while above 0.
			if(MenuManager._sharkNumber > 0)
			{
				MenuManager._sharkNumber--;
				MenuManager._menuMgr.ChangeShark(0);
			}
			
			print ("SharkNumber: " +MenuManager._sharkNumber);
			break;
			
			
		case "Btn_Resume":
			
			PauseGame._pauseScript.HidePauseScreen();
			PauseGame._pauseScript.ShowHUD();
			Time.timeScale = 1;	
			break;
			
		case "Btn_PauseSurface":
			
			PauseGame._pauseScript.ShowPauseScreen();
			PauseGame._pauseScript.HideHUD();
			Time.timeScale = 0;	
			break;
			
		case "Btn_Home":	
			
			Time.timeScale = 1;	
			StaticVariables._loadScene = "SharkMenuFinal";
			Application.LoadLevel("LoadingScene");
			break;
			
		case "Btn_NextLevel":
			
			Time.timeScale = 1;	
			
				StaticVariables._retryMission = false;
				// The next level's name is built from its number, e.g. _nextLevel 3 gives
				// "Level3".
				StaticVariables._levelToLoad = "Level" +StaticVariables._nextLevel.ToString();
			
			// Levels 1 to 5 are each replayed before advancing. With _lvl1played at 0, a press
			// reloads and sets it to 1. A second press reloads and sets it to 2. The third press
			// falls through to the next-level branch.
			if(StaticVariables._currentLevel == 1 && StaticVariables._lvl1played < 2)
			{
				print ("Load same Level");
				StaticVariables._lvl1played++;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			else if(StaticVariables._currentLevel == 2 && StaticVariables._lvl2played < 2)
			{
				StaticVariables._lvl2played++;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			else if(StaticVariables._currentLevel == 3 && StaticVariables._lvl3played < 2)
			{
				StaticVariables._lvl3played++;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			else if(StaticVariables._currentLevel == 4 && StaticVariables._lvl4played < 2)
			{
				StaticVariables._lvl4played++;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			else if(StaticVariables._currentLevel == 5 && StaticVariables._lvl5played < 2)
			{
				StaticVariables._lvl5played++;
				Application.LoadLevel(Application.loadedLevel);
			}
			
			else
			{
				print ("nextLevel");
				// Past level 5 there is no level to load, so play returns to the main menu through
				// the loading scene.
				if (StaticVariables._nextLevel <= 5)
				{
					Application.LoadLevel(StaticVariables._levelToLoad);
				}
				
				else
				{
					StaticVariables._loadScene = "SharkMenuFinal";
					Application.LoadLevel("LoadingScene");
				}
			}
			
			
		
			break;
			
		case "Btn_NextIsland":
			
			// Islands cycle through views 1 to 5: from 5, the increment gives 6, which wraps to 1.
			CamLevelSelection._camLSscript._cameraNumber++;
			if(CamLevelSelection._camLSscript._cameraNumber <= 5)
			{
				CamLevelSelection._camLSscript.ChangeLevelView();
			}
			
			else{
				CamLevelSelection._camLSscript._cameraNumber = 1;
				CamLevelSelection._camLSscript.ChangeLevelView();	
			}			
			
			break;
			
		case "Btn_PrevIsland":
			// Going back from 1 gives 0, which wraps to 5.
			CamLevelSelection._camLSscript._cameraNumber--;
			
			if(CamLevelSelection._camLSscript._cameraNumber >= 1)
			{
				CamLevelSelection._camLSscript.ChangeLevelView();
			}
			
			else{
				CamLevelSelection._camLSscript._cameraNumber = 5;
				CamLevelSelection._camLSscript.ChangeLevelView();	
			}			
			break;
		
		case "Btn_buy2":
			// After each purchase attempt, SharkCheck runs to refresh the shark screen.
			MenuManager._menuMgr.BuyShark(2);
			MenuManager._menuMgr.SharkCheck();
			break;
			
		case "Btn_buy3":
			MenuManager._menuMgr.BuyShark(3);
			MenuManager._menuMgr.SharkCheck();
			break;
			
		case "Btn_buy4":
			MenuManager._menuMgr.BuyShark(4);
			MenuManager._menuMgr.SharkCheck();
			break;
			
		case "Btn_buy5":
			MenuManager._menuMgr.BuyShark(5);
			MenuManager._menuMgr.SharkCheck();
			break;
			
			
		case "CameraChange":
			
			// Camera angles cycle 1, 2, 3, then back to 1.
			StaticVariables._selectedCamAngle++;
			if(StaticVariables._selectedCamAngle > 3)
			{
				StaticVariables._selectedCamAngle = 1;
			}
			
			break;	
			
		case "Btn_Promo":
			
			BtnAct_AdsRelated.myScript.Call_Promo();
		
		break;	
		
		case "Btn_fb":
			
			print ("FB Pressed");
			BtnAct_AdsRelated.myScript.Call_FbShare();
		
		break;
		
		case "Btn_fbmsg":
		
			print ("FB_MSG Pressed");

		break;
		
		
		
		case "Btn_Twt":
			
			print ("TwT Pressed");
			
		break;
		
		
		
		case "Btn_WhatsApp":
		
			print ("WhatsApp Pressed");
		break;
		
		case "Btn_MoreGames":
			
			print ("MoreGames Pressed");
			BtnAct_AdsRelated.myScript.Call_MoreGames();
		
		break;
		
		case "Btn_noLevels":
			
			CamLevelSelection._camLSscript.RemoveUnlockLevel();
		
		break;
		
		case "Btn_Ads":
			
			BtnAct_AdsRelated.myScript.Puchase_Check(0);
		
		break;
		
		case "Btn_noShark":
			
			MenuManager._menuMgr.RemovePopUp();
		
		break;
		
		case "Btn_BuyShark":
			Debug.Log("Buy Sharks");
			BtnAct_AdsRelated.myScript.Puchase_Check(1);
			// The pop-up is removed as soon as the purchase check starts, without waiting for its
			// result.
			MenuManager._menuMgr.RemovePopUp();
		
		break;
		
		case "Btn_BuyAll":
			
			print ("BuyAll Pressed");
			BtnAct_AdsRelated.myScript.Puchase_Check(2);
		
		break;
		
		case "Btn_RateLater":
			
			// The rating and quit buttons only delegate to the game or menu manager.
			GameManager._gameManagerScript.RateLater();
		
		break;
		
		case "Btn_RateNo":
			
			GameManager._gameManagerScript.RateNo();
		
		break;
		
		case "Btn_RateYes":
			
			GameManager._gameManagerScript.RateNow();
		
		break;
		
		case "Btn_RateNoMenu":
			
			MenuManager._menuMgr.RateNo();
		
		break;
		
		case "Btn_RateYesMenu":
			
			MenuManager._menuMgr.RateYes();
		
		break;
		
		case "Btn_YesQuit":
			
			GameManager._gameManagerScript.YesQuitLevel();
		
		break;
		
		case "Btn_NoQuit":
			
			GameManager._gameManagerScript.NoQuitLevel();
		
		break;
		
		
		}
	}			
	
}
