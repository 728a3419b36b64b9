using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Starts the game as the engine would: sets up the scene (default menu; "android" after it for a
// phone), runs frames and takes the player's commands from standard input, one a line. After each
// it prints the visible controls.
Scenes.Register();
Engine.Boot(args.Length > 0 ? args[0] : "menu", "PlayerPrefs.txt", android: args.Length > 1 && args[1] == "android");
Engine.Frame();
Print();
string line;
while (!Engine.quitted && (line = Console.ReadLine()) != null)
{
	string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		float F(int i) => float.Parse(p[i], CultureInfo.InvariantCulture);
		int N(int i) => p.Length > i ? int.Parse(p[i]) : 1;
		switch (p.FirstOrDefault())
		{
			case "tap": Run(1, () => Engine.Click(F(1), F(2))); break;
			case "hold": Run(N(3), () => Engine.Hold(F(1), F(2))); break;
			case "key": Run(N(2), () => Engine.Key(p[1])); break;
			case "drag": Run(1, () => Engine.Drag(F(1))); break;
			case "wait": Run(N(1), null); break;
			case "quit": Engine.Quit(); break;
			case "world":
				foreach (GameObject g in Engine.sceneObjects.Where(g => g.tag != "Untagged" && g.activeInHierarchy))
					Console.WriteLine($"  {g.name} [{g.tag}] {g.transform.position} {2 * Math.Atan2(g.transform.rotation.z, g.transform.rotation.w) * 180 / Math.PI:0}°");
				continue;
			default: throw new FormatException();
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
	{
		Console.WriteLine("commands: tap X Y | hold X Y N | key K N | drag DY | wait N | world | quit");
		continue;
	}
	if (!Engine.quitted)
		Print();
}
if (!Engine.quitted)
	Engine.Quit();

static void Run(int frames, Action input)
{
	for (int i = 0; i < frames && !Engine.quitted; i++)
	{
		input?.Invoke();
		Engine.Frame();
	}
}

static void Print()
{
	Console.WriteLine($"[{Engine.scene}] t={Time.time.ToString("0.00", CultureInfo.InvariantCulture)}");
	foreach (Control c in Engine.controls.Where(c => c.visible && c.kind != "Group" && c.kind != "ScrollView"))
		Console.WriteLine("  " + c);
}
