using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene with PlayerPrefs of its own and drives it frame by frame.</summary>
static class Play
{
	public static string Prefs;

	public static void Boot(string scene)
	{
		Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		Engine.Boot(scene, Prefs, 1);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
