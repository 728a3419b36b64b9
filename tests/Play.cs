using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene the player sets up, with PlayerPrefs of its own, and drives it.</summary>
static class Play
{
	public static string Prefs;

	public static void Boot(string scene, bool keepPrefs = false, bool android = false)
	{
		Scenes.Register();
		if (!keepPrefs)
			Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName());
		Engine.Boot(scene, Prefs, 1, android);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	public static System.Collections.Generic.List<Transform> Kids(this Transform t) => t.Cast<Transform>().ToList();

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public static Control Find(string text) => Engine.controls.FirstOrDefault(c => c.visible && c.text == text);

	public static bool Shows(string text) => Find(text) != null;

	public static void Tap(Control c)
	{
		Engine.Click(c.rect.x + c.rect.width / 2, c.rect.y + c.rect.height / 2);
		Engine.Frame();
	}

	// A touch dragged DY pixels up moves the row that shows text up by as much.
	public static void Drag(string text, float dy)
	{
		float y = Find(text).rect.y;
		Engine.Drag(dy);
		Frames(2);
		Assert.Equal(y - dy, Find(text).rect.y);
	}

	public static void Tap(string text) => Tap(Find(text) ?? throw new Xunit.Sdk.XunitException("no control " + text));
}
