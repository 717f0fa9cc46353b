/*
 * Shows an optional black overlay renderer whenever this object is enabled and hides it on
 * disable. On every enable after the first, it restarts each assigned button's animation by
 * calling CallStart.
 */
using UnityEngine;

public class ButtonAnims : MonoBehaviour {
    public MoveUIBase[] _buttons;
 
    private bool firstTime;
    public bool blackScreen;
    public GameObject _blackTexture;
 
    void OnEnable () {
        if(blackScreen)
            _blackTexture.GetComponent<Renderer>().enabled = true;
 
        // OnEnable runs before Start, so the first enable only sets the flag and returns.
        // CallStart therefore runs from the second enable onward, when the object is shown again.
        if (!firstTime) {
            firstTime = true;

            return;
       }
 
        for(int i = 0; i < _buttons.Length; i++) {
            _buttons[i].CallStart();
        }
    }
 
    void OnDisable() {
        if(blackScreen)
        {
            if((_blackTexture != null) && (_blackTexture.GetComponent<Renderer>().enabled))
                _blackTexture.GetComponent<Renderer>().enabled = false;
        }
           
    }
  
     
     void Start(){
        if(blackScreen)
            _blackTexture.GetComponent<Renderer>().enabled = true;
     }
}
