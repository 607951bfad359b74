/*
 * Each test sets up one case on scene 1 or 3, often by switching objects off or writing player
 * fields directly, and checks one rule of waves, sparks, hit tags, the health bar or the empty
 * click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : GameTest {
	[Fact]
	public void WaveClearsOnlyWhenItsEnemiesAreDestroyedAndNoMiniTankIsLeft() {
		Load(1);
		// Enemies that are switched off do not clear the wave; only destroyed ones do.
		for (int k = 1; k <= 8; k++)
			Obj("Enemy1." + k).SetActive(false);
		Engine.Wait(1.1f);
		Assert.False(Obj("Enemy2.1").activeSelf);
		DestroyWave(1);
		Assert.True(Obj("Enemy2.1").activeSelf);
		// An active MiniTank holds wave 2 until it is destroyed.
		Obj("MiniTank").SetActive(true);
		DestroyWave(2);
		Assert.False(Obj("Enemy3.1").activeSelf);
		Object.Destroy(Obj("MiniTank"));
		Engine.Wait(1.1f);
		Assert.True(Obj("Enemy3.1").activeSelf);
	}

	[Fact]
	public void SparksSkipADyingEnemy() {
		Load(1);
		var ai = (CharacterEnemyAI)Obj("EnemyAI").GetComponent(typeof(CharacterEnemyAI));
		// Of the three enemies out at load, only Enemy1.1 stays on; eighty calls give no sparks
		// while it plays either death clip, and some once it is stopped.
		Obj("Enemy1.2").SetActive(false);
		Obj("Enemy1.3").SetActive(false);
		Animation enemy = Obj("Enemy1.1").animation;
		int sparks = Count("Sparks(Clone)");
		foreach (string dying in new[] { "Dayingonbelt", "Daying_on_back" }) {
			enemy.Play(dying);
			for (int i = 0; i < 80; i++)
				ai.spark();
			Assert.Equal(sparks, Count("Sparks(Clone)"));
			enemy.Stop();
		}
		for (int i = 0; i < 80; i++)
			ai.spark();
		Assert.True(Count("Sparks(Clone)") > sparks);
	}

	[Fact]
	public void HitsByTag() {
		Load(1);
		PlayerProperties props = Player.SPlayerProperties;
		// Each drag aims at another tagged target: metal, the HealthBox that heals to 1000 and
		// draws the full 202.5 bar, wood twice, terrain, then the helicopter, which takes five
		// machine-gun hits but only one rocket.
		Engine.Tap(97, 259);
		Engine.Drag(10, 0);
		Shoot(1);
		Assert.Equal(1, Count("Metal(Clone)"));
		Assert.Contains("PlayClipAtPoint metal", Engine.TakeConsole());
		Engine.Drag(10, 0);
		props.playerHealth = 500;
		Shoot(1);
		Assert.False(Obj("HealthBox").activeSelf);
		Assert.Equal(1000, props.playerHealth);
		Assert.True(Drawn("DrawTexture clockFG (42.5, 39.2, 202.5, -18)"));
		Engine.Drag(-30, 0);
		Shoot(1);
		Engine.Drag(-10, 0);
		Shoot(1);
		Assert.Equal(2, Count("Wood(Clone)"));
		Engine.Drag(20, 0);
		Engine.Drag(0, -10);
		Shoot(1);
		Assert.Equal(1, Count("Terrain(Clone)"));
		Engine.Drag(0, 10);
		Engine.Drag(0, 10);
		Shoot(4);
		Assert.True(Obj("Apache(Clone)").activeSelf);
		Shoot(1);
		Assert.False(Obj("Apache(Clone)").activeSelf);

		Load(1);
		Engine.Tap(97, 137);
		Engine.Drag(0, 10);
		Shoot(1);
		Engine.Wait(0.6f);
		Assert.Null(Obj("Apache(Clone)"));
	}

	[Fact]
	public void HealthBarHasTwoScales() {
		Load(3);
		Assert.True(Drawn("DrawTexture clockFG (42.5, 39.2, 202.5, -18)"));
		Player.SPlayerProperties.playerHealth = 500;
		Engine.Frame();
		// Half health halves the width: 202.5 / 2 = 101.25, drawn as 101.3.
		Assert.True(Drawn("DrawTexture clockFG (42.5, 39.2, 101.3, -18)"));
	}

	[Fact]
	public void EmptyMagazineClicksAtMostOnceASecond() {
		Load(3);
		Engine.Tap(97, 259);
		Player.playerGunBurst = 0;
		Player.countReload = 0;
		// Holding for 3 s with nothing loaded logs one line, which counts three or four clicks.
		Engine.Hold(FireX, FireY, 3);
		Assert.Matches(@"^PlayClipAtPoint empty \(x[34]\)$", Assert.Single(Engine.TakeConsole()));
	}
}
