// The host's scenes, built in code as a scene file would hold them: names, tags, fields, blank placeholder textures.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Host
{
	static int slot;

	static void Build(string scene)
	{
		slot = 0;
		if (AdsManager.myScript == null) Services();
		switch (scene)
		{
			case "SharkMenuFinal": case "SharkMenu": case "SharkSelection": Menu(); break;
			case "LoadingScene": LoadingScene(); break;
			case "LevelSelection": IslandSelection(); break;
			case "UnderWaterScene": UnderWater(); break;
			case "Loading": Loading(); break;
			case "LevelComplete": LevelComplete(); break;
			case "LevelFail": LevelFail(); break;
			case "LevelBrowser": LevelBrowser(); break;
			default: SurfaceLevel(scene); break;
		}
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static Texture Blank(int width, int height, string name = "blank") { return new Texture { name = name, width = width, height = height }; }

	// An animation's frames: blank pictures named NAME1, NAME2, ... so that show tells them apart.
	static Texture[] Frames(string name, int count, int width, int height)
	{
		Texture[] frames = new Texture[count];
		for (int i = 0; i < count; i++) frames[i] = Blank(width, height, name + (i + 1));
		return frames;
	}

	// A GUITexture at a point of the screen (0 to 1), its blank picture centred there.
	static GUITexture Picture(string name, Transform parent, float x, float y, int width = 80, int height = 50)
	{
		GUITexture g = Make(name, parent, x, y).AddComponent<GUITexture>();
		g.texture = Blank(width, height);
		g.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return g;
	}

	// A button of ClickEventManager's: each takes the next free place of a grid from the bottom of the screen up.
	static GUITexture Button(string name, Transform parent)
	{
		GUITexture g = Picture(name, parent, 0.06f + slot % 12 * 0.08f, 0.05f + slot / 12 * 0.09f);
		slot++;
		g.gameObject.AddComponent<MoveUIBase>();
		return g;
	}

	static Button UIButton(string name, Transform parent, UnityAction click)
	{
		Button b = Make(name, parent).AddComponent<Button>();
		b.onClick.AddListener(click);
		return b;
	}

	static GUIText Label(string name, Transform parent, string text = "")
	{
		GUIText t = Make(name, parent).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	static UIparent Page(string name, bool active, Transform parent = null)
	{
		return Make(name, parent, active: active).AddComponent<UIparent>();
	}

	static AudioSource Sound(string name, string tag, Transform parent = null)
	{
		return Make(name, parent, tag: tag).AddComponent<AudioSource>();
	}

	static T Sphere<T>(GameObject go, float radius) where T : Collider, new()
	{
		T c = go.AddComponent<T>();
		c.radius = radius;
		return c;
	}

	static Camera MainCamera(float x = 0, float y = 0, float z = 0)
	{
		return Make("Main Camera", null, x, y, z, "MainCamera").AddComponent<Camera>();
	}
}
