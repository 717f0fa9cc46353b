/*
 * Opens and closes the pause page through UIparent, and shows or hides the HUD.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour {

	public static PauseGame _pauseScript;
	public UIparent _pausePage;
	public GameObject _hud;

	void Awake()
	{
		_pauseScript = this;
	}

	public void ShowPauseScreen()
	{
		_pausePage.MoveInGUI();
	}

	public void HidePauseScreen()
	{
		_pausePage.MoveOutGUI();
	}

	public void ShowHUD()
	{
		_hud.SetActive(true);
	}

	public void HideHUD()
	{
		_hud.SetActive(false);
	}
}
