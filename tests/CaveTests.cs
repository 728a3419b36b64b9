/*
 * Plays the pl_cave scene frame by frame and checks it through HUD text, PlayerPrefs, the spawned
 * shapes and the loaded scene name, each test booting with a fresh prefs file unless keepPrefs is
 * passed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CaveTests
{
	/// <summary>
	/// A property, so each use finds the CreateCubes of the scene booted last.
	/// </summary>
	static CreateCubes cubes => Play.Get<CreateCubes>("Main Camera");

	[Fact]
	public void ShapesSpawnAreSteeredCostLivesAndGameOverReturnsToTheMenu()
	{
		Play.Boot("pl_cave");
		Play.Frames(95);
		Assert.True(Play.Shows("Objects: 1") && Play.Shows("Lives: 3"));
		Transform shape = cubes.l_Cubes.Last();
		Assert.Equal("Player", shape.tag);
		Engine.Key("a");
		Play.Frames(1);
		Assert.Equal(new Vector2(-8, 0), shape.rigidbody2D.velocity);
		Play.Frames(1);
		// One frame after the key press, the velocity is back to the plain fall of (-1, -2).
		Assert.Equal(new Vector2(-1, -2), shape.rigidbody2D.velocity);
		Play.Frames(3 * 90);
		Assert.True(Time.timeScale > 1);
		Transform bottom = GameObject.Find("Bottom").transform;
		// Skips shapes already destroyed, which compare equal to null, and copies the list first,
		// since frames run inside the loop.
		foreach (Transform t in cubes.l_Cubes.Where(t => t != null).Take(3).ToList())
		{
			t.position = bottom.position;
			Play.Frames(1);
		}
		Assert.True(Play.Shows("Game Over"));
		// Turns 3.2 game seconds into a frame count, dividing by timeScale because the game has
		// sped up past 1 by this point.
		Play.Frames((int)(3.2f / Engine.FrameTime / Time.timeScale));
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void TheExitButtonLoadsTheMenu()
	{
		Play.Boot("pl_cave");
		Play.Frames(1);
		Control exit = Play.Find("exit");
		Engine.Hold(exit.rect.x + 5, exit.rect.y + 5);
		Play.Frames(1);
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void TheRecordKeepsTheBestCount()
	{
		Play.Boot("pl_cave");
		PlayerPrefs.SetInt("pl_cave_record", 2);
		Play.Frames(3 * 95);
		Assert.Equal(3, PlayerPrefs.GetInt("pl_cave_record"));
		// keepPrefs reuses the same prefs file, so the stored record of 3 carries over; raising it
		// to 10 then checks that a smaller count does not replace it.
		Play.Boot("pl_cave", keepPrefs: true);
		PlayerPrefs.SetInt("pl_cave_record", 10);
		Play.Frames(3 * 95);
		Assert.Equal(10, PlayerPrefs.GetInt("pl_cave_record"));
	}

	[Fact]
	public void OnAndroidAHeldTouchMovesTheNewestShapeTheLeftButtonTurnsItAndTheBackKeyLoadsTheMenu()
	{
		Play.Boot("pl_cave", android: true);
		Play.Frames(1);
		Control left = Play.Find("left");
		string exception = null;
		Application.RegisterLogCallback((message, stackTrace, type) => exception = type == LogType.Exception ? message : exception);
		Engine.Hold(left.rect.x + 5, left.rect.y + 5);
		Play.Frames(1);
		Assert.Null(exception);
		Play.Frames(98);
		Transform shape = cubes.l_Cubes.Last();
		float x = shape.position.x;
		for (int i = 0; i < 10; i++)
		{
			Engine.Hold(1000, 300);
			Play.Frames(1);
		}
		Assert.True(shape.position.x > x);
		Quaternion turn = shape.rotation;
		Engine.Hold(left.rect.x + 5, left.rect.y + 5);
		Play.Frames(1);
		Assert.NotEqual(turn, shape.rotation);
		Engine.Key("escape");
		Play.Frames(1);
		Assert.Equal("menu", Engine.scene);
	}
}
