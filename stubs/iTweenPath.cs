// Replacement for iTweenPath, iTween's path editor: a component holding a named path's nodes.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { paths[pathName] = this; }

	public static Vector3[] GetPath(string requestedName)
	{
		return paths.TryGetValue(requestedName, out iTweenPath p) ? p.nodes.ToArray() : null;
	}
}
