// The console host that plays Unity's part: it builds each scene's objects in code (Scenes*.cs), runs frames,
// passes the player's taps, holds and keys on, and prints what happens and the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	/// <summary>
	/// One simulated frame lasts a thirtieth of a second, and every step is counted in these
	/// frames; for example, wait:1 runs 30 engine steps.
	/// </summary>
	public const float Frame = 1f / 30;
	// The build list: the scenes the game loads, in order; SharkMenu and SharkSelection are the menu scene.
	public static readonly string[] Levels = { "SharkMenuFinal", "SharkMenu", "SharkSelection", "LoadingScene", "LevelSelection",
		"Level1", "Level2", "Level3", "Level4", "Level5", "IntroScene", "UnderWaterScene", "Loading", "LevelComplete", "LevelFail", "LevelBrowser" };

	public static int Main(string[] args)
	{
		try
		{
			// Every failure here, in Start, in Run or in Target, is an ArgumentException, so Main
			// can report any of them with exit code 2.
			if (args.Length == 0) throw new ArgumentException("usage: Host SCENE [wait:S | tap:NAME | hold:NAME:S[:DX,DY] | key:NAME | answer:yes|no | show] ...");
			Start(args[0]);
			// The first argument names the scene and every later argument is one step, run in the
			// order given.
			foreach (string step in args.Skip(1)) Run(step);
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			// A failed run returns before the prefs are saved and the screen is shown, so only a
			// complete run prints the final screen.
			return 2;
		}
		PlayerPrefs.Save();
		Show();
		return 0;
	}

	public static void Start(string scene)
	{
		// The name is checked without regard to case, so "level1" passes this check, but it is
		// then handed to Engine.Load exactly as typed.
		if (!Levels.Contains(scene, StringComparer.OrdinalIgnoreCase)) throw new ArgumentException("unknown scene: " + scene);
		Engine.levels = Levels;
		Engine.buildScene = Build;
		Engine.Load(scene);
	}

	/// <summary>
	/// The step is split on colons, the first part picks the action, and the when clauses check how
	/// many parts there are; for example, hold:Shark:2:1.5,0 gives the offset (1.5, 0). Anything
	/// that does not match falls to the default case and throws.
	/// </summary>
	public static void Run(string step)
	{
		string[] p = step.Split(':');
		// Numbers are parsed with the invariant culture, so "0.5" reads the same on any machine
		// locale.
		float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
		switch (p[0])
		{
			case "wait" when p.Length == 2: Wait(F(p[1])); break;
			case "tap" when p.Length == 2: Tap(p[1]); break;
			case "hold" when p.Length >= 3:
				string[] d = p.Length > 3 ? p[3].Split(',') : new[] { "0", "0" };
				Hold(p[1], F(p[2]), new Vector3(F(d[0]), F(d[1])));
				break;
			// The key name has to match a KeyCode member. One frame follows the key press, so the
			// game sees the key before the next step runs.
			case "key" when p.Length == 2 && Enum.TryParse(p[1], out KeyCode k): Input.PressKey(k); Engine.Step(Frame); break;
			case "answer" when p.Length == 2 && (p[1] == "yes" || p[1] == "no"): MNUseExample.myScript.Answer(p[1] == "yes"); Engine.Step(Frame); break;
			case "show" when p.Length == 1: Show(); break;
			default: throw new ArgumentException("unknown step: " + step);
		}
	}

	public static void Wait(float seconds)
	{
		// The frame count is seconds divided by Frame, then rounded. For example, wait:0.3 runs 9
		// steps and wait:0.0333 gives 0.999, which rounds to 1 step. Zero or negative seconds run
		// no steps.
		for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.Step(Frame);
	}

	static GameObject Target(string name)
	{
		// OrderBy puts active objects before inactive ones (false sorts first), so an inactive
		// object with the same name is picked only when no active one exists. Among objects with
		// the same state, the order of Engine.Objects decides.
		GameObject go = Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	// The centre of a GUITexture's screen rectangle, or a 3D object's point on the screen.
	static Vector3 ScreenPoint(GameObject go)
	{
		GUITexture g = go.GetComponent<GUITexture>();
		// The 3D case needs Camera.main to exist.
		return g != null ? (Vector3)g.GetScreenRect().center : Camera.main.WorldToScreenPoint(go.transform.position);
	}

	public static void Tap(string name)
	{
		GameObject go = Target(name);
		Button button = go.GetComponent<Button>();
		// A UI Button has its onClick invoked directly, and only while it is active and enabled;
		// otherwise the tap does nothing. Any other object gets a one-frame touch at its screen
		// point, which with the release and the extra frame below takes three frames.
		if (button != null) { if (go.activeInHierarchy && button.enabled) button.onClick.Invoke(); }
		else Hold(name, Frame, Vector3.zero);
		Engine.Step(Frame);
	}

	// The finger follows its target while it moves.
	public static void Hold(string name, float seconds, Vector3 offset)
	{
		GameObject target = Target(name);
		// The screen point is read again on each frame, and at least one pressed frame always
		// runs; for example, hold:X:2 presses for 60 frames.
		for (int i = 0; i < Math.Max(1, Math.Round(seconds / Frame)); i++) { Input.Press(ScreenPoint(target) + offset); Engine.Step(Frame); }
		Input.mousePosition = ScreenPoint(target) + offset;
		Input.Release();
		Engine.Step(Frame);
	}

	public static void Show()
	{
		Console.WriteLine("screen " + Application.loadedLevelName);
		if (Camera.main != null) Console.WriteLine("  camera at " + Camera.main.transform.position + " turned " + Camera.main.transform.eulerAngles);
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy).ToList())
		{
			GUITexture g = go.GetComponent<GUITexture>();
			// The picture name is printed unless it is "blank", the alpha only when it is below 1
			// (one decimal), and the height only when pixelInset differs from the texture's
			// height.
			if (g != null && g.enabled) Console.WriteLine("  texture " + go.name + (g.texture != null && g.texture.name != "blank" ? " picture " + g.texture.name : "") + (g.color.a < 1 ? " alpha " + g.color.a.ToString("0.0", CultureInfo.InvariantCulture) : "")
				+ (g.texture != null && g.pixelInset.height != g.texture.height ? " height " + g.pixelInset.height.ToString("0", CultureInfo.InvariantCulture) : ""));
			if (go.GetComponent<GUIText>() != null) Console.WriteLine("  text " + go.name + ": " + go.GetComponent<GUIText>().text.Replace("\n", "\\n"));
			if (go.GetComponent<Text>() != null) Console.WriteLine("  text " + go.name + ": " + go.GetComponent<Text>().text.Replace("\n", "\\n"));
		}
		// The ?.enabled == true test skips objects that have no Renderer at all.
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Renderer>()?.enabled == true)) Console.WriteLine("  model " + go.name + " at " + go.transform.position);
		foreach (string line in PlayerPrefs.Lines()) Console.WriteLine("  pref " + line.Replace('\t', ' '));
	}
}
