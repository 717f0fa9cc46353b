using UnityEngine;

public class gameConfigs {

	public static gameConfigs mee = new gameConfigs();
	public static string NoAdsDone = "NoAdsDone";
	public string gameName = "Shark Game";

	// the Android toast: here the message is printed.
	public void jarToast(string message)
	{
		Debug.Log(message);
	}
}
