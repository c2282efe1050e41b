/*
 * Tests the drive scene: each case loads scene 1 on top of the menu that GameTest builds, and runs
 * one frame so every component has had Start. The cases then drive collisions through the
 * example's hit, part and wait commands. They check player and enemy health, the health sliders,
 * the static kill count and the errors logged for a badly configured thruster helper.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DriveTests : GameTest
{
	public DriveTests()
	{
		Engine.Load(1);
		Engine.Frame();
	}

	private static CollisionManager Player
	{
		get { return Find("Player").GetComponent<CollisionManager>(); }
	}

	private static float Health(string enemy)
	{
		return Find(enemy).GetComponent<EnemyCollision>().Health;
	}

	[Theory]
	[InlineData("Front", 50)]
	[InlineData("Back", 40)]
	[InlineData("Left", 30)]
	[InlineData("Right", 20)]
	public void HitCostsByPartStruckAndWhichCarIsFaster(string part, int loss)
	{
		Player.collisionRate = 2;
		Run("hit Enemy2 " + part + " 10 3");
		Assert.Equal(90, Player.Health);
		Assert.Equal(200 - 2 * loss, Health("Enemy2"));
		Assert.Equal(200 - 2 * loss, Find("Enemy2").GetComponent<EnemyCollision>().healthbar.value);

		// "part" ends contact, and "wait 3" plus the frame Run adds is 181 frames; the speeds are
		// then swapped, so the enemy is the faster car.
		Run("part", "wait 3", "hit Enemy2 " + part + " 3 10");
		Assert.Equal(90 - loss, Player.Health);
		Assert.Equal(200 - 2 * loss - 20, Health("Enemy2"));
		Assert.Equal(90 - loss, Find("Player Health").GetComponent<Slider>().value);
	}

	[Fact]
	public void EnemyBelowZeroCountsOneKillAndLeavesAnExplosion()
	{
		var enemy = Find("Enemy1");
		var kills = GamePlayController.EnemyKilled;
		// Health of exactly 0 is expected to count no kill; only -1 does. Each check follows "wait
		// 0.1", which is 6 frames plus the one Run adds.
		enemy.GetComponent<EnemyCollision>().Health = 0;
		Run("wait 0.1");
		Assert.Equal(kills, GamePlayController.EnemyKilled);
		Assert.True(Shown("Enemy1"));

		enemy.GetComponent<EnemyCollision>().Health = -1;
		Run("wait 0.1");
		Assert.Equal(kills + 1, GamePlayController.EnemyKilled);
		Assert.False(enemy.GetComponent<RCC_CarControllerV3>().canControl);
		Assert.False(Shown("Enemy1"));
		var explosion = Find("Explosion(Clone)").transform.position;
		// Only x and z are compared, against Enemy1's position (20, 0, 40).
		Assert.Equal((20f, 40f), (explosion.x, explosion.z));
	}

	[Fact]
	public void MissingThrusterOrRigidbodyIsLogged()
	{
		Assert.DoesNotContain("Error", output.ToString());
		// Made outside a scene load, so it gets no Awake or OnEnable; the next frame reaches it
		// through Start and Update.
		new GameObject("Ship").AddComponent<EnemyThrusterHelper>().thrusters = new SU_Thruster[] { null };
		Engine.Frame();
		Assert.Contains("Error: Thruster array not properly configured", output.ToString());
		Assert.Contains("Error: Spaceship has no rigidbody", output.ToString());
	}

	[Fact]
	public void NoDamageWhenBothAreSlowOrTheOtherIsNoEnemy()
	{
		Find("Enemy2").tag = "Untagged";
		// The wall is untagged and Enemy2 has just lost its Enemy tag, so only the slow Enemy1 hit
		// could cost health.
		Run("hit Enemy1 Front 6 6", "hit Wall Wall 10 3", "hit Enemy2 Front 10 3");
		Assert.Equal(100, Player.Health);
		Assert.Equal(100, Health("Enemy1"));
		Run("hit Enemy1 Front 6 7");
		Assert.Equal(50, Player.Health);
	}

	[Fact]
	public void NoSecondHitWithinThreeSecondsOrBeforeContactEnds()
	{
		Run("hit Enemy2 Front 10 3", "part", "hit Enemy2 Front 10 3");
		Assert.Equal(150, Health("Enemy2"));
		Run("wait 3", "hit Enemy2 Back 10 3");
		Assert.Equal(110, Health("Enemy2"));
		Run("wait 3", "hit Enemy2 Back 10 3");
		Assert.Equal(110, Health("Enemy2"));
		Run("part", "hit Enemy2 Right 10 3");
		Assert.Equal(90, Health("Enemy2"));
	}

	[Fact]
	public void EqualSpeedsCostThePlayerTheLargerLoss()
	{
		Run("hit Enemy1 Front 10 10");
		Assert.Equal(50, Player.Health);
		Assert.Equal(90, Health("Enemy1"));
	}
}
