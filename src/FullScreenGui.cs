/*
 * Each time the object is enabled, sets its GUITexture's pixel inset to start at 0,0 and span the
 * full current screen width and height.
 */
using UnityEngine;

public class FullScreenGui : MonoBehaviour {
	private 	float 				GUIPageWidth 	= 1280;
	private 	float 				GUIPageHeight 	= 800;
	
	private	GUITexture mgui_image;
	
	void OnEnable () {
		mgui_image = gameObject.GetComponent<GUITexture>();
		GuiTextureSizer(mgui_image);
	}
	void OnDisable () {
	}

	private void GuiTextureSizer (GUITexture GUITextureName) {		
		GUITextureName.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
	}
}
