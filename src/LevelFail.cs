/*
 * Drives a level-fail screen: it sizes its textures against 1280x800, tweens them into place, and
 * on tap reloads the level saved under "Level" or returns to the menu.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {
	public GUITexture Title,Board,RetryButton,Mgames,Home;
	float buildTexPageWidth=1280,buildTexPageHeight=800;
	// Use this for initialization
	void Start () {
		GuiTextureSizer(Board,844,433);
		GuiTextureSizer(Title,491,95);
		GuiTextureSizer(RetryButton,126,124.5f);
		
		GuiTextureSizer(Mgames,84,83);
		GuiTextureSizer(Home,84,83);
		
		iTween.MoveTo(Board.gameObject,iTween.Hash ("x",0.2f,"y",0.2f,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Title.gameObject,iTween.Hash ("x",0.32f,"y",0.8f,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Mgames.gameObject,iTween.Hash ("x",0.75f,"y",0.32f,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Home.gameObject,iTween.Hash ("x",0.25f,"y",0.32f,"time",0.1,"delay",0.1,"easetype","spring"));
		// The retry button's longer delay makes it land after the board.
		iTween.MoveTo(RetryButton.gameObject,iTween.Hash ("x",0.48f,"y",0.35f,"time",0.1,"delay",0.4,"easetype","spring"));
        Invoke("LevelFailAd", 0.35f);
	}

    void LevelFailAd() { print(" add in Level Fail"); }

	// Update is called once per frame
	void Update () {
	InputActions();
	}
	void InputActions()
	{
		if (Input.GetMouseButtonDown(0))
			{
				if (RetryButton.GetScreenRect().Contains(Input.mousePosition))
				{
					// Rebuilds the scene name from the saved level, e.g. 4 gives "Level4".
					Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));
				}
				
				if (Home.GetScreenRect().Contains(Input.mousePosition))
				{
					Application.LoadLevel("SharkMenu");
				}
			
				if (Mgames.GetScreenRect().Contains(Input.mousePosition))
				{
				}
			}
	}
	
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
