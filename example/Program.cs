// The host's part: builds level 0 in code and runs its frames.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		Load();
		string line;
		while((line = Console.ReadLine()) != null){
			Frame(line);
			string state = $"{Time.time:0.000} [{GameBehaviour.instance.txtPoints.text.Replace('\n', ' ')}]";
			foreach(GameObject o in Application.objects){
				state += $" {o.name} {o.transform.position.x:0.00} {o.transform.position.y:0.00}";
			}
			Console.WriteLine(state);
		}
	}
	
	public static void Load () {
		Application.levels[0] = BuildLevel;
		Application.LoadLevel(0);
	}
	
	// 'f' holds Fire1, 'r' presses R, for one frame of 1/60 s.
	public static void Frame (string line) {
		Input.buttonsHeld.Clear();
		Input.keysDown.Clear();
		if(line.Contains('f')) Input.buttonsHeld.Add("Fire1");
		if(line.Contains('r')) Input.keysDown.Add(KeyCode.R);
		Application.Step(1/60f);
	}
	
	static void BuildLevel () {
		// prefabs, not in the level; the radii keep a new bullet clear of its shooter
		GameObject bullet = WithCollider("Bullet", 0.1f), enemy = WithCollider("Enemy", 0.6f);
		bullet.AddComponent<PociskBehaviour>();
		enemy.AddComponent<EnemyBehaviour>().bulletPrefab = bullet;
		
		GameObject game = new("Game");
		GameBehaviour g = game.AddComponent<GameBehaviour>();
		g.enemyPrefab = enemy;
		g.explosionPrefab = new("Explosion");
		g.txtPoints = game.AddComponent<Text>();
		
		GameObject player = WithCollider("Player", 0.6f);
		player.transform.position = new(-7, 0);
		player.AddComponent<SpriteRenderer>();
		PlayerBehaviour p = player.AddComponent<PlayerBehaviour>();
		p.spriteUp = new();
		p.spriteDown = new();
		p.spriteNormal = new();
		p.bulletPrefab = bullet;
		Application.objects.AddRange(new[] { game, player });
	}
	
	static GameObject WithCollider (string tag, float radius) {
		GameObject o = new(tag);
		o.tag = tag;
		o.AddComponent<Collider2D>().radius = radius;
		return o;
	}
}
