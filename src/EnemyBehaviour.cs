using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {
	private const float SPEED = 5f;
	private const float MIN_X_POS = -10f;
	private const float BULLET_FIRE_INTERVAL = 1f;
	private const float BULLET_ORIGIN_X = 1.34f;
	/// <summary>
	/// Starts far in the past so the first shot fires on the first frame.
	/// </summary>
	float lastTimeBullet = -1000;
	
	private Transform t;
	public GameObject bulletPrefab;
	
	// Use this for initialization
	void Start () {
		t = transform;
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if(coll.gameObject.tag == "Bullet"){
			// je vytvořena "exploze" na pozici nepřítele
			GameObject o = (GameObject)Instantiate(GameBehaviour.instance.explosionPrefab);
			o.transform.position = t.position;
			Destroy(o, 2);
			
			// zničení objektu nepřítele, kterém tato funkce probíhá, s tímto příkazem funkci OnTriggerEnter2D už nelze volat
			Destroy(gameObject);
			GameBehaviour.instance.points += 10;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 5 units per second regardless of frame rate.
		t.position += Time.deltaTime*Vector3.left*SPEED;
		
		// časovost střílení projektilů
		if(Time.time > lastTimeBullet + BULLET_FIRE_INTERVAL){
			lastTimeBullet = Time.time;
			
			// vygenerování projektilu před nepřítelem
			GameObject bullet = (GameObject)Instantiate(bulletPrefab);
			// Spawns the bullet 1.34 units ahead so it does not start inside this enemy's own
			// trigger.
			bullet.transform.position = t.position + Vector3.left*BULLET_ORIGIN_X;
			// Negative direction sends the bullet left, toward the player.
			bullet.GetComponent<PociskBehaviour>().direction = -0.5f;
		}
		
		// zničení nepřítele, který přeletěl mimo okno
		if(t.position.x < MIN_X_POS){
			Destroy(gameObject);
		}
	}
}
