/*
 * Drives a standalone level-complete scene. It reads the level from the "Level" pref, adds the
 * level score and a random bonus to the saved total, and shows all three. It then scales its
 * textures against 1280x800 and tweens them into place. Taps on its buttons move to the next level
 * through the Loading scene, reload the same level, or return to the menu.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	int CurrentLevel,NextLevel;
	public GUITexture NextButton,Title,Board,MGames,Share,LBoard,Achieve,Home,Replay;
	public GUIText ScoreText,TotalScore,BonusScore;
	int Bonus;
	
	float buildTexPageWidth=1280,buildTexPageHeight=800;
	
	void Start () {
        Time.timeScale = 1;
		CurrentLevel=PlayerPrefs.GetInt("Level");
		NextLevel=CurrentLevel+1;
		// Same formula as GameManager: level times 40 or 50.
		Bonus=CurrentLevel*10*Mathf.RoundToInt(UnityEngine.Random.Range(4,6));
		// The total grows again each time this scene starts.
		PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+PlayerPrefs.GetInt("LevelScore")+Bonus);
        ScoreText.text = "Level Score  : " + PlayerPrefs.GetInt("LevelScore").ToString();
        TotalScore.text = "Total Score   : " + PlayerPrefs.GetInt("TotalScore").ToString();
        BonusScore.text = "Bonus           : " + Bonus.ToString();
		
		// Font size is 4.2% of screen width, e.g. 54 on a 1280-pixel screen.
		ScoreText.fontSize=Mathf.RoundToInt(Screen.width*0.042f);
		BonusScore.fontSize=Mathf.RoundToInt(Screen.width*0.042f);
		TotalScore.fontSize=Mathf.RoundToInt(Screen.width*0.042f);
		
		GuiTextureSizer(Board,844,433);
		GuiTextureSizer(Title,676,97);
		GuiTextureSizer(NextButton,126,124.5f);
		
		GuiTextureSizer(LBoard,84,83);
		GuiTextureSizer(Achieve,84,83);
		GuiTextureSizer(MGames,84,83);
		GuiTextureSizer(Share,84,83);
		GuiTextureSizer(Home,84,83);
		GuiTextureSizer(Replay,84,83);
		
		
		// Spring tweens to viewport positions; the Next button's longer delay makes it arrive
		// last.
		iTween.MoveTo(Board.gameObject,iTween.Hash ("x",0.2f,"y",0.2f,"time",0.1,"delay",0.1,"easetype","spring"));
		iTween.MoveTo(Title.gameObject,iTween.Hash ("x",0.25f,"y",0.8f,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(Home.gameObject,iTween.Hash ("x",0.205f,"y",0.2f,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(MGames.gameObject,iTween.Hash ("x",0.79f,"y",0.2f,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(Replay.gameObject,iTween.Hash ("x",0.35f,"y",0.2f,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(NextButton.gameObject,iTween.Hash ("x",0.48f,"y",0.2f,"time",0.1,"delay",0.4,"easetype","spring"));
		iTween.MoveTo(Share.gameObject,iTween.Hash ("x",0.65f,"y",0.2f,"time",0.1,"delay",0.2,"easetype","spring"));
		
		iTween.MoveTo(ScoreText.gameObject,iTween.Hash ("x",0.3f,"y",0.65f,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(TotalScore.gameObject,iTween.Hash ("x",0.3f,"y",0.43f,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(BonusScore.gameObject,iTween.Hash ("x",0.3f,"y",0.54f,"time",0.1,"delay",0.2,"easetype","spring"));
		
		iTween.MoveTo(LBoard.gameObject,iTween.Hash ("x",0.05f,"y",0.82f,"time",0.1,"delay",0.2,"easetype","spring"));
		iTween.MoveTo(Achieve.gameObject,iTween.Hash ("x",0.89f,"y",0.82f,"time",0.1,"delay",0.2,"easetype","spring"));
        Invoke("LevelComAd", 0.8f);
        Invoke("acchivement", 1.00f);
	}

    void LevelComAd() { print(" add in Level complete"); }

    void acchivement() {
    }

	void Update () {
		InputActions();
	}
	void InputActions()
	{
		if (Input.GetMouseButtonDown (0))
       	{
			// Screen rects and mousePosition are both in pixels, so a tap tests against the scaled
			// insets directly.
			if (NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
                // The Loading scene reads LevelToGo and loads it after a second.
                Loading.intoGame = true;
                PlayerPrefs.SetInt("Level", NextLevel);
                Loading.LevelToGo = "Level" + NextLevel.ToString();
                Application.LoadLevel("Loading");
			}
			
			if (Replay.GetScreenRect().Contains(Input.mousePosition))
				{
					// NextLevel minus one is the current level, which reloads directly without the
					// Loading scene.
					NextLevel=NextLevel-1;
					Application.LoadLevel("Level"+NextLevel.ToString());
				}
			if (Home.GetScreenRect().Contains(Input.mousePosition))
				{
					NextLevel=NextLevel-1;
					Application.LoadLevel("SharkMenu");
				}
			if (LBoard.GetScreenRect().Contains(Input.mousePosition))
				{
					Debug.Log ("At Leadboard");
				}
			if (Achieve.GetScreenRect().Contains(Input.mousePosition))
				{
				}
			}
	}
	
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
