/*
 * Flips a GUI texture on _target through the _loading frames, waiting delay seconds on each. A
 * looping animation starts by itself in Start and restarts when it finishes. A one-shot one runs
 * only when SplashNow is called and is first centred on its anchor.
 */
using UnityEngine;
using System.Collections;

public class GuiTextureAnimation : MonoBehaviour {

    public GameObject _target;
    public Texture[] _loading;
    public float delay = 0.1f;
    public bool loopAnim;

	// Use this for initialization
	void Start () {
        if (loopAnim == true)
        {
            SplashNow();
        }
	}

    public void SplashNow()
    {
        if (loopAnim == false)
        {
            // Centres the texture on its anchor; for example, a 200 x 100 inset becomes x = -100,
            // y = -50.
            Rect _setPos = GetComponent<GUITexture>().pixelInset;
            _setPos.x = -(_setPos.width / 2);
            _setPos.y = -(_setPos.height / 2);
            GetComponent<GUITexture>().pixelInset = _setPos;
            
        }
        StartCoroutine("ChangeTexture");
    }
    IEnumerator ChangeTexture()
    {
        for (int _i = 0; _i < _loading.Length; ++_i)
        {
            _target.GetComponent<GUITexture>().texture = _loading[_i];
            yield return new WaitForSeconds(delay);
        }
        if (loopAnim == true)
        {
            // Starting the coroutine again plays the frames from the first one with no end.
            StartCoroutine("ChangeTexture");
        }
    }
}
