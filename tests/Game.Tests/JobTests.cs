/*
 * Plays the game's jobs end to end. Each test loads a scene with GameTest.Load, which leaves it
 * 2.02 s in, then taps, holds and drags at GUI points of a 1280 x 720 screen and waits. It then
 * checks objects, PlayerPrefs, the loaded level and the drawn or logged lines. The GameTest
 * constructor resets the scripts' shared statics, so state carries over only within one test, as
 * when Weapons loads scene 1 a second time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, played on the scenes of examples/Play.</summary>
public class JobTests : GameTest {
	[Fact]
	public void MainMenu() {
		PlayerPrefs.SetString("MusicOn", "True");
		Load(0);
		// MusicOn is set True above and SoundOn by the GameTest constructor, so these two taps
		// must switch both to False.
		Engine.Tap(1132, 586);
		Engine.Tap(928, 586);
		Engine.Frame();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.False(Obj("MenuAudio").activeSelf);
		Assert.True(Drawn("musicOffText") && Drawn("texSoundOff"));
		Engine.Tap(147, 586);
		Engine.Tap(352, 586);
		// Load already took the console's earlier lines, so only the two OpenURL lines from the
		// taps above may be there.
		Assert.Equal(new[] { "OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", "OpenURL market://details?id=com.zenlania.modern.army.death.shooter" }, Engine.TakeConsole());
		Engine.Key(KeyCode.Escape);
		Assert.True(Drawn("DrawTexture texQuit"));
		// Escape shows the quit dialog; its right-hand button closes it, and the left-hand one
		// calls quit.
		Engine.Tap(883, 478);
		Engine.Frame();
		Assert.False(Drawn("DrawTexture texQuit"));
		Engine.Key(KeyCode.Escape);
		Engine.Tap(467, 478);
		Assert.True(Engine.QuitCalled);
		Engine.Key(KeyCode.Escape);
		Engine.Tap(640, 406);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Obj("EnemyAI"));
	}

	[Fact]
	public void WaveLevel() {
		Load(1);
		// Three of wave 1's eight enemies are out at 2.02 s; Enemy1.4 comes between 8.92 s (2.02 +
		// 6.9) and 9.12 s.
		Assert.Equal(3, Enumerable.Range(1, 8).Count(k => Obj("Enemy1." + k).activeSelf));
		Engine.Wait(6.9f);
		Assert.False(Obj("Enemy1.4").activeSelf);
		Engine.Wait(0.2f);
		Assert.True(Obj("Enemy1.4").activeSelf);
		Transform player = Obj("Player").transform;
		for (int wave = 1; wave <= 5; wave++) {
			// From wave 3 on, a MiniTank shows 3 s into the wave, and the wave does not clear
			// while it is left, as RuleTests checks.
			if (wave >= 3) {
				Engine.Wait(3);
				Assert.True(Obj("MiniTank").activeSelf);
				Object.Destroy(Obj("MiniTank"));
			}
			DestroyWave(wave);
			Assert.True(Drawn("texNextLevel"));
			// The banner's timers of one clear run for up to 12 s.
			Engine.Wait(12);
			// Each clear turns the player a quarter turn; Apart wraps, so 0 against 359.8 gives
			// ((-359.8 % 360) + 540) % 360 - 180 = 0.2, under the 0.5 limit.
			Assert.True(Apart(new[] { 90f, 180, 270, 0, 90 }[wave - 1], player.eulerAngles.y) < 0.5f);
			if (wave < 5)
				Assert.True(Obj("Enemy" + (wave + 1) + ".1").activeSelf);
		}
		Assert.True(Drawn("DrawTexture clear"));
		Engine.Tap(633, 504);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal("true", PlayerPrefs.GetString("level1cleared"));
	}

	[Fact]
	public void Weapons() {
		Load(1);
		PlayerRotation p = Player;
		GameObject first = Obj("Enemy1.1");
		// Shoot counts a change of the ammo counters as a shot; the first hit knocks Enemy1.1
		// back, the second starts a death clip, and 1.6 s later it is destroyed, so it compares
		// equal to null.
		Shoot(1);
		Assert.True(Drawn("Label \"7/\""));
		Assert.True(first.animation.IsPlaying("Recovery_knocked_backward"));
		Shoot(1);
		Assert.True(first.animation.IsPlaying("Dayingonbelt") || first.animation.IsPlaying("Daying_on_back"));
		Engine.Wait(1.6f);
		Assert.True(first == null);

		// The rocket launcher spends a rocket and destroys what it hits.
		Engine.Tap(97, 137);
		Assert.True(p.SPlayerProperties.RL.activeSelf && !p.SPlayerProperties.GunTT.activeSelf);
		GameObject second = Obj("Enemy1.2");
		Shoot(1);
		Assert.Equal(29, p.counterRL);
		Assert.Equal(1, Count("Rocket(Clone)"));
		Engine.Wait(0.6f);
		Assert.True(second == null);
		Assert.Equal(1, Count("Explosion(Clone)"));

		// The TT reloads when its eighth shot empties it.
		Engine.Tap(97, 381);
		// The TT fired twice before, so six more make eight, and DplayerGunBurst reads 8 again
		// while TTReload plays.
		Shoot(6);
		Assert.Equal(8, p.DplayerGunBurst);
		Assert.True(p.SPlayerProperties.GunTT.animation.IsPlaying("TTReload"));

		// The machine gun: 30 shots, then a reload from the reserve; the camera keeps its rest height.
		Engine.Tap(97, 259);
		Assert.True(p.SPlayerProperties.GunMachine.activeSelf && !p.SPlayerProperties.GunTT.activeSelf);
		Shoot(30);
		Assert.Equal((30, 60), (p.playerGunBurst, p.countReload));
		Engine.Wait(2.5f);
		Assert.True(Drawn("Label \"30/60\""));
		Assert.Equal(0, p.transform.position.y);

		// The sniper scope is refused during that reload, then switches on.
		Engine.Tap(1221, 335);
		Assert.False(PlayerRotation.isSnipper);
		Engine.Wait(4);
		// The first tap was refused, but this one is taken 4 s later; isSnipper reads true only
		// after one more frame, with a field of view of 10.
		Engine.Tap(1221, 335);
		Engine.Frame();
		Assert.True(PlayerRotation.isSnipper);
		Assert.Equal(10, p.camera.fieldOfView);

		// A machine-gun shot at the container while the rocket flies leaves the blast to the rocket's target.
		Load(1);
		GameObject target = Obj("Enemy1.1");
		Engine.Tap(97, 137);
		Shoot(1);
		Engine.Tap(97, 259);
		Engine.Drag(10, 0);
		Shoot(1);
		Engine.Wait(0.6f);
		Assert.True(target == null);
		Assert.NotNull(Obj("Container"));
	}

	[Fact]
	public void DeathByEnemyFire() {
		Load(1);
		PlayerProperties props = Player.SPlayerProperties;
		Engine.Wait(1);
		// Enemy fire cuts health within 1 s; 0.2 leaves one hit.
		Assert.True(props.playerHealth < 1000);
		props.playerHealth = 0.2f;
		Engine.Wait(1);
		GameObject body = Obj("Body");
		Assert.False(body.activeSelf);
		Assert.Contains("PlayClipAtPoint die", Engine.TakeConsole());
		Assert.False(props.GunTT.activeSelf || props.GunMachine.activeSelf || props.RL.activeSelf);
		Assert.True(Drawn("DrawTexture over"));
		// The tap at y 252 falls in skin6, which reloads scene 1, and the one at y 482 falls in
		// skin7, which goes to scene 0.
		Assert.True(Drawn("Button skin6 (537.6, 180,") && Drawn("Button skin7 (537.6, 410.4,"));
		Engine.Tap(633, 252);
		Assert.True(body == null);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Frame();
		// Player is read again because the old player was destroyed; zero health brings the dialog
		// back after one frame.
		Player.SPlayerProperties.playerHealth = 0;
		Engine.Frame();
		Engine.Tap(633, 482);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Pause() {
		Load(1);
		var heliSound = (AudioSource)Obj("Apache(Clone)").GetComponent(typeof(AudioSource));
		// The top-right button pauses; taps at y 216, 360 and 504 then resume, restart scene 1 and
		// go to scene 0.
		Engine.Tap(1233, 53);
		Assert.True(PlayerRotation.isPause);
		Assert.True(Drawn("DrawTexture paused"));
		Assert.False(heliSound.enabled);
		Engine.Tap(633, 216);
		Engine.Frame();
		Assert.False(PlayerRotation.isPause);
		Assert.True(heliSound.enabled);
		Engine.Key(KeyCode.Escape);
		GameObject player = Obj("Player");
		Engine.Tap(633, 360);
		Assert.True(player == null);
		Assert.False(PlayerRotation.isPause);
		Engine.Key(KeyCode.Escape);
		Engine.Tap(633, 504);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ZombieLevel() {
		Load(3);
		Engine.Tap(97, 259);
		// Ten seconds of machine-gun fire clear all three zombies; scene 4 then ends in game over
		// within 16 s.
		Engine.Hold(FireX, FireY, 10);
		Assert.All(new[] { "Zombie1", "Zombie2", "Zombie3" }, name => Assert.Null(Obj(name)));
		Assert.True(Drawn("DrawTexture levelclear"));
		Engine.Tap(633, 504);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("true", PlayerPrefs.GetString("level2cleared"));
		Engine.Wait(16);
		Assert.True(gameovr.isgame);
		Assert.True(Drawn("DrawTexture over"));
	}

	[Fact]
	public void Intro() {
		Load(2);
		// 2 s of the 20 s passed in Load.
		Engine.Wait(17.9f);
		Assert.False(Obj("Player").activeSelf);
		Engine.Wait(0.2f);
		Assert.True(Obj("Player").activeSelf && Obj("Soldiers").activeSelf);
		Assert.False(Obj("Apache").activeSelf || Obj("StaticSoldiers").activeSelf);
	}

	[Fact]
	public void ShowAds() {
		Load(0);
		Engine.Tap(150, 150);
		Assert.True(Drawn("Label \"click\""));
		Engine.Frame();
		Assert.False(Drawn("Label \"click\""));
	}

	[Fact]
	public void CameraLook() {
		Load(1);
		Transform cam = Obj("Main Camera").transform;
		Engine.Drag(10, 0);
		Assert.True(Apart(10 * Scenes.DragDegrees, cam.localRotation.eulerAngles.y) < 0.01f);
		Engine.Drag(-10, 0);
		DestroyWave(1);
		// Right after wave 1 is cleared, a drag leaves the yaw at 0.
		Engine.Drag(10, 0);
		Assert.True(Apart(0, cam.localRotation.eulerAngles.y) < 0.01f);
		Engine.Wait(4);
		Engine.Drag(0, 10);
		Assert.True(Apart(-10 * Scenes.DragDegrees, cam.localRotation.eulerAngles.x) < 0.01f);
	}
}
