/*
 * Shows a carousel of 15 level slots. Arrow taps move CurrentIndex, and Update clamps it to 1
 * through 15, hides the arrow at each end, shows the lock and dims Continue for locked levels, and
 * eases this object toward the slot's transform. Tapping the hidden selector on an unlocked level
 * saves it and goes through the Loading scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public GUITexture NextButton,PrevButton,Continue,HiddenSelector,Title,Back;
	int CurrentIndex;
	public Transform[] L=new Transform[15];
	public Transform CamPos;
	Color FadeColor;
    public GUITexture LevelLock;
	float buildTexPageWidth=1280,buildTexPageHeight=800;
	
	void Start () {
	GuiTextureSizer(PrevButton,57,50);
	GuiTextureSizer(NextButton,57,50);
	GuiTextureSizer(Continue,381,82);
	GuiTextureSizer(LevelLock,112,135.8f);
	GuiTextureSizer(HiddenSelector,800,512);
	GuiTextureSizer(Back,83,84);
	GuiTextureSizer(Title,491,95);
	
	
	// Ensures at least level 1 is unlocked on first run.
	if (PlayerPrefs.GetInt("LevelsUnlocked")<=0){PlayerPrefs.SetInt("LevelsUnlocked",1);}
	FadeColor=Continue.color;

    Invoke("LevelComAd", 0.45f);
	}

    void LevelComAd(){ print(" add in Level complete"); }
	
	void Update () {
	InputActions();
			// Clamped after input each frame; the index starts at 0 and becomes 1 on the first
			// frame.
			if (CurrentIndex>15)
				{
					CurrentIndex=15;
				}
			if (CurrentIndex<=0)
				{
					CurrentIndex=1;
				}
			
			if (CurrentIndex==15){NextButton.enabled=false;}else{NextButton.enabled=true;}
			if (CurrentIndex==1){PrevButton.enabled=false;}else{PrevButton.enabled=true;}
			if (CurrentIndex<=PlayerPrefs.GetInt("LevelsUnlocked"))
			{
					LevelLock.enabled=false;
				
				FadeColor.a=0.5f;
				Continue.color=FadeColor;
			}
			else{
				LevelLock.enabled=true;
				FadeColor.a=0.2f;
				Continue.color=FadeColor;
				}
		// A factor of 5 times deltaTime closes a fixed share of the gap each frame, easing out
		// toward L[CurrentIndex-1].
		transform.position=Vector3.Lerp(transform.position,L[CurrentIndex-1].position,5*Time.deltaTime);
	}
	void InputActions()
	{
		if (Input.GetMouseButtonDown (0))
       	{
			if (NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex++;
			}
			if (PrevButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex--;
			}
			if (HiddenSelector.GetScreenRect().Contains(Input.mousePosition))
			{
				// Locked levels ignore the tap.
				if (CurrentIndex<=PlayerPrefs.GetInt("LevelsUnlocked")){
						PlayerPrefs.SetInt("Level",CurrentIndex);
		               	Loading.LevelToGo="level"+CurrentIndex.ToString();
                        Loading.intoGame = true;
		                Application.LoadLevel("Loading");
					}
			}
			if (Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("SharkSelection");
			}
			
		}
		
	}
	
	void MoveCamera()
	{
	}

	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
}
