/*
 * Shows a loading screen for the scene named in the static LevelToGo, which earlier scenes set. It
 * cycles four loader textures every 0.4 s, pulses the loader alpha between about 0.2 and 1, and
 * loads the target scene after one second.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public static string LevelToGo=string.Empty;
	public GUITexture BG,Loader;
	public Texture[] LoaderImg;
	int LoaderIndex,TextIndex;
	public Color LoaderColor;
	public float alpha;
	public bool increment;
    public static bool intoGame;
	public GUIText TaskText,taskTitle;
	string TaskRef,TypeText;
	float TimeGap;
	
	float buildTexPageWidth=1280,buildTexPageHeight=800;
	
	void Start () {
		taskTitle.text = string.Empty;
		alpha=0.5f;
		LoaderIndex=1;
		InvokeRepeating("UpdateLoader",0,0.4f);

		GuiTextureSizer(BG,buildTexPageWidth,buildTexPageHeight);
		GuiTextureSizer(Loader,260.5f,27.5f);
		TimeGap=0;
		TextIndex=0;
		TaskText.text=string.Empty;
        Invoke("GoToLevel", 1);
	}
	void Update () {
		LoaderColor.a=alpha;
		Loader.color=LoaderColor;
		// Alpha changes by 0.5 per second, reversing direction above 1 and below 0.2.
		if(!increment){alpha-=0.5f*Time.deltaTime;}else{alpha+=0.5f*Time.deltaTime;}
		if (alpha>1){increment=false;}
		if (alpha<0.2){increment=true;}
	}
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
	void UpdateLoader()
	{
		LoaderIndex++;
		// Cycles 1 to 4, mapped to LoaderImg[0] through [3], so the array needs four textures.
		if (LoaderIndex>4){LoaderIndex=1;}
		Loader.texture=LoaderImg[LoaderIndex-1];
	}

    void GoToLevel()
    {
        // Cleared before loading so the flag only covers one transition.
        intoGame = false;
        Application.LoadLevel(LevelToGo);
    }
}
