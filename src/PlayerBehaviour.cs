using UnityEngine;
using UnityEngine.UI;

public class PlayerBehaviour : MonoBehaviour {

	private const float MAX_Y_POS = 3.85f;
	private const float MIN_Y_POS = -3.85f;
	private const float MAX_SPEED = 0.2f;
	private const float BULLET_ORIGIN_X = 1.34f;
	private const float BULLET_INTERVAL = 0.1f;
	
	private float speed;
	
	public Sprite spriteUp;
	public Sprite spriteDown;
	public Sprite spriteNormal;
	
	float lastTimeBullet = -1;
	
	public GameObject bulletPrefab;
	
	private Transform t;
	private SpriteRenderer r;
	// Use this for initialization
	void Start () {
		t = transform;
		r = GetComponent<SpriteRenderer>();
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if(	coll.tag == "Enemy" || coll.tag == "Bullet"){
			// je vytvořena "exploze" na pozici hráče
			GameObject o = (GameObject)Instantiate(GameBehaviour.instance.explosionPrefab);
			o.transform.position = t.position;
			Destroy(o, 2);
			
			// zničení hráče, na jehož pozici nastala kolize
			Destroy(gameObject);
			
			// Appends to the score label; the next points update overwrites the whole text.
			GameBehaviour.instance.txtPoints.text += "\nPress 'R' to restart";
		}
	}
	
	// Update is called once per frame
	void Update () {
		// zrychlování/zpomalování pohybu
		speed += Time.deltaTime*(Input.GetButton("Fire1") ? 1 : -1);
		// v případě, že objekt se pohybuje rychleji než je povolené maximum, je přizpůsobena jeho rychlost na maximální povolenou
		if(Mathf.Abs(speed) > MAX_SPEED){
			speed = Mathf.Sign(speed) * MAX_SPEED;
		}
		// výpočet pozice
		t.position = new Vector3(t.position.x, Mathf.Clamp(t.position.y + speed, MIN_Y_POS, MAX_Y_POS));
		// změna obrázku podle aktuální rychlosti objektu
		if(Mathf.Abs(speed) < 0.1f){
			r.sprite = spriteNormal;
		}else{
			r.sprite = (speed > 0) ? spriteUp : spriteDown;
		}
		// vygenerování projektilu při vystřelu
		if(Input.GetButton("Fire1") && Time.time > lastTimeBullet + BULLET_INTERVAL){
			lastTimeBullet = Time.time;
			
			GameObject o = (GameObject)Instantiate(bulletPrefab);
			// Offset 1.34 ahead keeps the new bullet clear of the player's own trigger.
			o.transform.position = t.position + Vector3.right*BULLET_ORIGIN_X;
		}
	}
}
