using UnityEngine;

/// <summary>
/// Holds the game state that outlives scene loads: menu choices, the chosen surface level and its
/// kill task, the camera angle, and the underwater score and death flag.
/// </summary>
public class StaticVariables {

	// menu
	public static bool sv_gameStarted, sv_noRate, sv_allSharksUnlocked, sv_allLevelsUnlocked, popUpEnabled;
	public static int sv_showShark, sv_showLevel;
	public static bool _nextButtonTap;
	public static string _goToMenu = "Home";
	public static string _loadScene = "SharkMenuFinal";
	public static int SelectedTheme = 1;
	public static int _sharkSelected = 1;

	// surface levels
	public static int _levelSelected = 1;
	public static string _levelToLoad = "Level1";
	public static int _currentLevel = 1, _nextLevel = 2;
	public static int _lvl1played, _lvl2played, _lvl3played, _lvl4played, _lvl5played;
	public static int _presentKillTask = 1;
	public static int _limitInc = 3;
	public static bool _retryMission;
	/// <summary>
	/// Counts from 1 to 3; Controller takes 1 off to index _camOffsets.
	/// </summary>
	public static int _selectedCamAngle = 1;

	// under water
	public static int _levelScore;
	public static bool _sharkDead;
}
