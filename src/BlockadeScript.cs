using UnityEngine;

public class BlockadeScript : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		iTween.MoveAdd(this.gameObject, iTween.Hash("y",0.5, "time",1, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
