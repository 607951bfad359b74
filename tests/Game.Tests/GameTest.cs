using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the scenes of examples/Play through the engine stand-in, as the program does.</summary>
public abstract class GameTest {
	// Screen points (GUI pixels) of the buttons at 1280 x 720, as the README gives them.
	protected const float FireX = 1187, FireY = 570;

	protected GameTest() {
		Scenes.Register();
		PlayerRotation.isPause = PlayerRotation.isSnipper = false;
		CharacterEnemyAI.isCheckPointsClear = CharacterEnemyAI.isdie = false;
		waypoint.isNextPointActive = false;
		gameovr.isgame = menu.isQuit = false;
		Engine.QuitCalled = false;
		PlayerPrefs.SetString("SoundOn", "True");
	}

	/// <summary>Opens a scene and runs it to the first frame of scene 1's first wave, 2 s in.</summary>
	protected static void Load(int level) {
		Engine.Load(level);
		Engine.Wait(2.02f);
		Engine.TakeConsole();
	}

	protected static GameObject Obj(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);
	protected static PlayerRotation Player => (PlayerRotation)Obj("Main Camera").GetComponent(typeof(PlayerRotation));
	protected static bool Drawn(string text) => Engine.Screen.Any(l => l.Contains(text));
	protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);

	/// <summary>Holds the fire button frame by frame until the weapon has fired the given number of shots.</summary>
	protected static void Shoot(int shots) {
		PlayerRotation p = Player;
		for (int frames = 0; shots > 0; frames++) {
			Assert.True(frames < 600, "the weapon stopped firing");
			var ammo = (p.DplayerGunBurst, p.playerGunBurst, p.counterRL);
			Engine.Hold(FireX, FireY, 0);
			if (ammo != (p.DplayerGunBurst, p.playerGunBurst, p.counterRL))
				shots--;
		}
	}

	/// <summary>Degrees between two angles.</summary>
	protected static float Apart(float a, float b) => System.Math.Abs(((a - b) % 360 + 540) % 360 - 180);

	protected static void DestroyWave(int wave) {
		for (int k = 1; k <= 8; k++)
			Object.Destroy(Obj("Enemy" + wave + "." + k));
		Engine.Wait(1.1f);
	}
}
