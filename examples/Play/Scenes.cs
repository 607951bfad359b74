// The engine's part that Unity's scene files would hold: scenes 0-7 built in code with plain values.
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Register maps build index 0 to the menu, 1 to the wave level, 2 to the intro and 3 to 7 to
/// zombie levels 1 to 5. MouseLock turns by axis times rotationSpeed times deltaTime, which is
/// DragDegrees per unit of Drag, so Aim matches it. A positive dx turns right and a positive dy
/// turns up, so Aim(10, 0, 30) lies 30 units out, 10 × DragDegrees to the right.
/// </summary>
public static class Scenes {
	/// <summary>Degrees that one unit of drag turns the camera (MouseLock: rotation speed times one frame).</summary>
	public static readonly float DragDegrees = PlayerRotation.rotationSpeed * Time.deltaTime;

	// One skin serves every script that takes one; styles 5-8 are the menu buttons.
	static readonly GUISkin skin = new GUISkin { name = "skin", customStyles = Enumerable.Range(0, 9).Select(i => new GUIStyle { name = "skin" + i }).ToArray() };

	/// <summary>
	/// The name and the length in seconds of each clip that wave enemies and zombies share.
	/// </summary>
	static readonly (string, float)[] enemyClips = {
		("Default", 1), ("Fire", 0.5f), ("Running", 1), ("StandingGetHit", 0.5f),
		("Recovery_knocked_backward", 1), ("Dayingonbelt", 2), ("Daying_on_back", 2) };

	public static void Register() {
		Engine.Scenes[0] = MainMenu;
		Engine.Scenes[1] = WaveLevel;
		Engine.Scenes[2] = Intro;
		for (int n = 1; n <= 5; n++) {
			// Copies n so that each lambda keeps its own level. Capturing n itself would give
			// every zombie scene the value 6 left after the loop.
			int level = n;
			Engine.Scenes[n + 2] = () => ZombieLevel(level);
		}
	}

	/// <summary>The point at distance from the player that a drag of dx, dy from the start aims at.</summary>
	public static Vector3 Aim(float dx, float dy, float distance) =>
		Quaternion.Euler(-dy * DragDegrees, dx * DragDegrees, 0) * new Vector3(0, 0, distance);

	/// <summary>
	/// Builds an object in this order: tag, parent (null leaves it at the root), local position, a
	/// sphere collider only when radius is above 0, and the active flag last.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, Vector3 at = default, string tag = "Untagged", float radius = 0, bool active = true) {
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = at;
		if (radius > 0)
			o.AddComponent<SphereCollider>().radius = radius;
		o.SetActive(active);
		return o;
	}

	static void Clips(GameObject o, params (string name, float length)[] clips) {
		var animation = o.AddComponent<Animation>();
		foreach (var (name, length) in clips)
			animation.AddClip(new AnimationClip { name = name, length = length }, name);
	}

	static Texture2D Art(string name) => new Texture2D(32, 32) { name = name };
	static AudioClip Sound(string name) => new AudioClip { name = name };

	// Player (PlayerProperties) > Main Camera (look, weapons) > Body, guns, effect prefabs.
	static PlayerRotation Rig() {
		// Returns the camera's PlayerRotation, and callers reach the player root through its
		// transform's parent. Of the three weapons, only GunTT starts active.
		GameObject player = Obj("Player");
		var props = player.AddComponent<PlayerProperties>();
		GameObject cam = Obj("Main Camera", player, tag: "MainCamera");
		cam.AddComponent<Camera>();
		var character = cam.AddComponent<CharacterController>();
		var pr = cam.AddComponent<PlayerRotation>();
		cam.AddComponent<MouseLock>();
		Obj("Body", cam, tag: "Player", radius: 1.5f);
		props.GunTT = Obj("GunTT", cam);
		Clips(props.GunTT, ("TTFire", 0.2f), ("TTReload", 1));
		props.GunMachine = Obj("GunMachine", cam, active: false);
		Clips(props.GunMachine, ("Fire", 0.25f), ("Reload", 2));
		props.RL = Obj("RL", cam, active: false);
		pr.rlRocket = Obj("Rocket", props.RL, new Vector3(0, 0, 1));
		pr.rlRocket.AddComponent<Rigidbody>();
		pr.prefebRLPartical = Obj("RocketParticle", props.RL, active: false);
		pr.gunFireFlamePos = Obj("FireFlamePos", cam, new Vector3(0, 0, 1));
		pr.gunFireFlame = Obj("FireFlame", cam);
		pr.prefebFireEffect = Obj("FireEffect", cam);
		pr.prefebMetal = Obj("Metal", cam);
		pr.prefebWood = Obj("Wood", cam);
		pr.prefebTerrain = Obj("Terrain", cam);
		pr.prefabExplosion = Obj("Explosion", cam);
		pr.enemyFirePos = Obj("enemyFirePos", cam);
		pr.cameraPos = Obj("cameraPos", cam);
		pr.SPlayerProperties = props;
		pr.character = character;
		pr.guiSkin = skin;
		pr.snipper = Art("snipper");
		pr.gunheliPower = new[] { 5 };
		pr.ReloadSound = Sound("reload");
		pr.FireSound = Sound("fire");
		pr.TTFireSound = Sound("ttfire");
		pr.EmptyBurstSound = Sound("empty");
		pr.RLFireSound = Sound("rlfire");
		pr.woodSound = Sound("wood");
		pr.metalSound = Sound("metal");
		pr.diesound = Sound("die");
		return pr;
	}

	static void MainMenu() {
		var m = Obj("Menu").AddComponent<menu>();
		m.mySkin = skin;
		m.MenuAudio = Obj("MenuAudio");
		m.MenuAudio.AddComponent<AudioSource>();
		Obj("Ads").AddComponent<showAd>();
	}

	// Wave w stands in a line ahead of where the player faces at its checkpoint; waves 3-5 have a mini tank at its end.
	static void WaveLevel() {
		PlayerRotation pr = Rig();
		pr.counterRL = 30;
		GameObject player = pr.transform.parent.gameObject;
		var wp = player.AddComponent<waypoint>();
		wp.SPlayerRotation = pr;
		wp.guiSkin = skin;
		// facing[w] is the yaw along which wave w is lined up. wayPointRotation holds 100-unit
		// vectors along other yaws: yaw 90 gives (100, 0, 0) and yaw 0 gives (0, 0, 100).
		float[] facing = { 0, 90, 180, 270, 0 };
		wp.wayPointRotation = new[] { 90f, 180, 270, 0, 90 }.Select(yaw => Quaternion.Euler(0, yaw, 0) * new Vector3(0, 0, 100)).ToArray();
		Clips(player, Enumerable.Range(1, 5).Select(i => ("Waypoint" + i, 3f)).ToArray());
		var ai = Obj("EnemyAI").AddComponent<CharacterEnemyAI>();
		ai.skins = skin;
		ai.SPlayerRotation = pr;
		ai.playerObject = pr.SPlayerProperties;
		ai.clear = Art("clear");
		ai.SparkPrefab = Obj("Sparks", at: new Vector3(0, -50, 0));
		ai.SparkPrefab.AddComponent<Rigidbody>();
		// Three slots: waves 3 to 5 (w from 2 to 4) fill index w - 2.
		ai.miniTankArray = new GameObject[3];
		var waves = new GameObject[5][];
		for (int w = 0; w < 5; w++) {
			Quaternion line = Quaternion.Euler(0, facing[w], 0);
			waves[w] = new GameObject[8];
			for (int k = 0; k < 8; k++) {
				// Enemy k stands 20 + 8k units out along its wave's line, from 20 to 76, so the
				// mini tank at 84 is one step past the last. Each enemy is tagged Enemy1, has
				// radius 3 and starts hidden.
				GameObject e = waves[w][k] = Obj("Enemy" + (w + 1) + "." + (k + 1), null, line * new Vector3(0, 0, 20 + 8 * k), "Enemy1", 3, false);
				Clips(e, enemyClips);
				Obj("Sparks", e, new Vector3(0, 1, 0), active: false);
				Obj("Flame", e, new Vector3(0, 1, 0), active: false);
				Obj("EnemyAudio", e, active: false).AddComponent<AudioSource>();
			}
			if (w >= 2)
				ai.miniTankArray[w - 2] = Obj("MiniTank", null, line * new Vector3(0, 0, 84), "MiniTank", 3, false);
		}
		ai.firstWaypointEnemyArray = waves[0];
		ai.secondWaypointEnemyArray = waves[1];
		ai.thirdWaypointEnemyArray = waves[2];
		ai.forthWaypointEnemyArray = waves[3];
		ai.fifthWaypointEnemyArray = waves[4];
		GameObject apache = Obj("Apache", tag: "Heli", radius: 3);
		apache.AddComponent<AudioSource>();
		// The copy is taken before the template is hidden. It stands 30 units out where a drag of
		// 0, 10 points the camera.
		Object.Instantiate(apache, Aim(0, 10, 30), Quaternion.identity);
		apache.SetActive(false);
		// Each target is a radius-3 sphere with its own tag, 30 units out where a drag of the
		// given dx, dy points the camera.
		Obj("Container", null, Aim(10, 0, 30), "Container", 3);
		Obj("HealthBox", null, Aim(20, 0, 30), "Health", 3);
		Obj("Tower", null, Aim(-10, 0, 30), "Tower", 3);
		Obj("House", null, Aim(-20, 0, 30), "HouseObject", 3);
		Obj("Ground", null, Aim(0, -10, 30), "Terrain", 3);
	}

	static void Intro() {
		var intro = Obj("Intro").AddComponent<onoff2>();
		intro.myplayer = Rig().transform.parent.gameObject;
		intro.soldiers = Obj("Soldiers");
		intro.staaticsoldiers = Obj("StaticSoldiers");
		intro.apachi = Obj("Apache");
	}

	// Zombie level n (scene n + 2): three zombies walk at the player; one that reaches its trigger ends the game.
	static void ZombieLevel(int n) {
		GameObject player = Rig().transform.parent.gameObject;
		// The trigger sits on the player root at the origin, and the engine reports only colliders
		// on or under a rigidbody, which the zombies have. Zombie 1 starts 25 out at 1.5 units a
		// second. Its radius-3 capsule meets the radius-2 trigger below 5 units, after about 13.3
		// seconds or 800 frames.
		GameObject end = Obj("GameOver", player, radius: 2);
		end.GetComponent<SphereCollider>().isTrigger = true;
		end.AddComponent<gameovr>();
		GameObject zombies = Obj("Zombies");
		for (int k = 0; k < 3; k++) {
			GameObject z = Obj("Zombie" + (k + 1), zombies, new Vector3(0, 0, 25 + 10 * k), "Enemy1");
			z.AddComponent<CapsuleCollider>().radius = 3;
			z.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -1.5f);
			Clips(z, enemyClips);
			Obj("Cube", z, tag: "cube", radius: 0.5f);
		}
		// The level script's type is found by name in the assembly that holds playerfire1, so
		// level n uses "playerfire" + n. dynamic defers the field checks below to run time, where
		// a missing field throws.
		dynamic level = Obj("Level").AddComponent(typeof(playerfire1).Assembly.GetType("playerfire" + n));
		level.zombieCollection = zombies;
		level.skins = skin;
		level.levelclear = Art("levelclear");
	}
}
