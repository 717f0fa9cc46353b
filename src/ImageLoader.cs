/*
 * Holds the game's package name on one shared instance, mee.
 */
using UnityEngine;

public class ImageLoader {

	public static ImageLoader mee = new ImageLoader();
	public string gamePackageName = "com.example.SharkAttactSimulator3D";
}
