using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and a fresh game, and builds its objects in code as the
/// scene file would hold them.
/// </summary>
public class SceneTest
{
	public SceneTest()
	{
		EngineHost.Reset();
		PhotonNetwork.Disconnect();
		unlockall.unlockallS = false;
		GameManagerMultiplayer.car = 1;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go.AddComponent<T>();
	}

	protected static GameObject Child(GameObject parent, string name, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// A car body as the garage and the cars have it: tagged Body, with a mesh and a material.
	protected static GameObject Body(GameObject go)
	{
		go.tag = "Body";
		go.AddComponent<MeshFilter>().mesh = new Mesh { vertexCount = 3 };
		go.AddComponent<MeshRenderer>().material = new Material();
		return go;
	}
}
