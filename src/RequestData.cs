/*
 * Serializable record of a request: sender name and ID, what is asked for, request ID and a
 * selection flag.
 */
using UnityEngine;

[System.Serializable]
public class RequestData  {

	public string SenderName;
	public string  SenderID ;
	public string AskingFor;

	public string RequestID;

	public bool IsSelected=false;
	
	

}
