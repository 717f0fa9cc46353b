/*
 * Shows a full-screen loading image and polls the stream progress of the selected level. When that
 * reaches 1, it waits half a second and then loads the scene held in _loadScene.
 */
using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {

	float GUIPageWidth = 1280f;
	float GUIPageHeight = 800f;

    private float min;
    private float max;

    public GUITexture _loadingScreen;

	// Use this for initialization
	void Start () {
        // Resets time scale, because the WaitForSeconds in LoadGame depends on it.
        Time.timeScale = 1;
        GuiTextureSizer(_loadingScreen);
	}
	
	// Update is called once per frame
	void Update () {
        float _progress = Application.GetStreamProgressForLevel(StaticVariables._levelSelected);

        if (min <= _progress)
        {
            min++;
        }

        // Disabling the script stops further Update calls, so LoadGame starts only once, while the
        // coroutine that has already started keeps running.
        if (Application.GetStreamProgressForLevel(StaticVariables._levelSelected) == 1)
        {
            StartCoroutine(LoadGame(0.5f));
            enabled = false;
        }
    }

    IEnumerator LoadGame(float _time)
    {
        yield return new WaitForSeconds(_time);
        Application.LoadLevel(StaticVariables._loadScene);
    }

    void GuiTextureSizer(GUITexture GUITextureName)
    {
        // The image is stretched to the full screen only when a texture is assigned.
        if (GUITextureName.GetComponent<GUITexture>().texture != null)
        {
            GUITextureName.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        }
    }

}
