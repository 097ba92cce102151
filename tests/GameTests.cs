/*
 * Drives the game through Program.Frame, one 1/60 s frame per call, and reads positions and the
 * score label from the static Application.objects and GameBehaviour.instance. Each test starts
 * with FirstEnemy, which rebuilds level 0 and runs one frame, then moves the enemy to set up its
 * case. Program.Load never resets Time.time, so time keeps growing from one test to the next while
 * the level is rebuilt.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// Returns the first object with that name, or null once none is left, which the Null and
	/// NotNull checks rely on.
	/// </summary>
	static GameObject One(string name) => Application.objects.Find(o => o.name == name);
	static float X(GameObject o) => o.transform.position.x;
	static float Y(GameObject o) => o.transform.position.y;
	static string Label() => GameBehaviour.instance.txtPoints.text;
	
	static void Run(string line, int frames) {
		for(int i = 0; i < frames; i++) Program.Frame(line);
	}
	
	static GameObject FirstEnemy() {
		Program.Load();
		Run("", 1);
		return One("Enemy");
	}
	
	[Fact]
	public void EnemiesComeEvery4sFlyLeftAndFireLeft() {
		GameObject enemy = FirstEnemy();
		Assert.Equal(10, X(enemy));
		Assert.InRange(Y(enemy), -3.85f, 3.85f);
		Run("", 1);
		GameObject bullet = One("Bullet");
		// One frame after the enemy appears, its bullet sits 1.34 to its left.
		Assert.Equal(X(enemy) - 1.34f, X(bullet));
		Run("", 61);
		// The enemy was at 10 and has since had 62 frames at 5 units a second: 10 - 5.167 gives
		// about 4.833.
		Assert.Equal(10 - 5*62/60f, X(enemy), 3);
		Assert.DoesNotContain(bullet, Application.objects);
		Assert.InRange(X(One("Bullet")), X(enemy) - 2, X(enemy) - 1.3f);
		Run("", 180);
		Assert.DoesNotContain(enemy, Application.objects);
		Assert.InRange(X(One("Enemy")), 9.8f, 10);
	}
	
	[Fact]
	public void PlayerClimbsAndFiresRightWithFire1AndSinksWithout() {
		// Lifting the enemy to y 100 keeps it and its bullets away from the player, and the Y < 10
		// filter below then counts only the player's bullets.
		FirstEnemy().transform.position = new(10, 100);
		GameObject player = One("Player");
		PlayerBehaviour p = player.GetComponent<PlayerBehaviour>();
		SpriteRenderer r = player.GetComponent<SpriteRenderer>();
		Run("f", 30);
		Assert.Equal(3.85f, Y(player));
		Assert.Same(p.spriteUp, r.sprite);
		var bullets = Application.objects.FindAll(o => o.name == "Bullet" && Y(o) < 10);
		// 30 frames of Fire1 give 5 bullets.
		Assert.Equal(5, bullets.Count);
		Run("", 90);
		Assert.Equal(-3.85f, Y(player));
		Assert.Same(p.spriteDown, r.sprite);
		// At 0.5 a frame, the first bullet passes x 10 well within the 90 frames and is destroyed.
		Assert.DoesNotContain(bullets[0], Application.objects);
	}
	
	[Fact]
	public void PlayersBulletShootsEnemyForTenPoints() {
		GameObject enemy = FirstEnemy();
		enemy.transform.position = new(5, 0);
		Run("f", 1);
		Run("", 20);
		Assert.DoesNotContain(enemy, Application.objects);
		Assert.Equal("10", Label());
		Assert.NotNull(One("Explosion"));
		Run("", 120);
		Assert.Null(One("Explosion"));
	}
	
	[Theory]
	[InlineData(0f)] // the enemy touches the player
	[InlineData(1.6f)] // its bullet, made 1.34 ahead, does
	public void EnemyOrItsBulletDestroysPlayer(float enemyDistance) {
		GameObject enemy = FirstEnemy(), player = One("Player");
		// At 1.6, the enemy's bullet starts 1.6 - 1.34 = 0.26 from the player, inside the 0.1 +
		// 0.6 sum of radii, so it hits at once.
		enemy.transform.position = new(X(player) + enemyDistance, Y(player));
		Run("", 2);
		Assert.DoesNotContain(player, Application.objects);
		Assert.NotNull(One("Explosion"));
		Assert.Equal("0\nPress 'R' to restart", Label());
	}
	
	[Fact]
	public void RReloadsTheLevel() {
		GameObject enemy = FirstEnemy();
		enemy.transform.position = One("Player").transform.position;
		Run("", 1);
		// LoadLevel only takes effect at the start of the next Step, so R needs a second frame
		// before the new level is there.
		Run("r", 2);
		Assert.Equal("0", Label());
		Assert.Equal(-7, X(One("Player")));
		Assert.DoesNotContain(enemy, Application.objects);
	}
}
