using UnityEngine;
using UnityEngine.UI;

public class GameBehaviour : MonoBehaviour {
	
	private const float ENEMY_INTERVAL = 4;
	private const float MAX_Y_POS = 3.85f;
	private const float MIN_Y_POS = -3.85f;
	private const float INITIAL_X_POS = 10;
	
	/// <summary>
	/// Starts far in the past so the first enemy spawns on the first frame.
	/// </summary>
	float lastTimeEnemy = -10000;
	public GameObject enemyPrefab;
	
	public static GameBehaviour instance;
	
	private int _points = 0;
	
	public GameObject explosionPrefab;
	
	public Text txtPoints;
	
	// Use this for initialization
	void Start () {
		// Other scripts reach explosionPrefab, points and txtPoints through this static; it is
		// unset until this Start runs.
		instance = this;
		points = 0;
	}
	
	/// <summary>
	/// vlastnost body, která má za úkol nastavit skóre a zároveň je zobrazit na tabuli
	/// </summary>
	/// <value>
	/// The points.
	/// </value>
	public int points{
		get{
			return _points;
		}set{
			// Setting the score always rewrites the label, so txtPoints must be assigned before
			// any assignment.
			_points = value;
			txtPoints.text = value.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// generování nepřátel
		if(Time.time > lastTimeEnemy + ENEMY_INTERVAL){
			lastTimeEnemy = Time.time;
			
			GameObject o = (GameObject) Instantiate(enemyPrefab);
			o.transform.position = new Vector3(INITIAL_X_POS,Random.Range(MIN_Y_POS,MAX_Y_POS));
		}
		
		// restart
		if(Input.GetKeyDown(KeyCode.R)){
			// Reloading the scene rebuilds every object, which resets the score and the spawn
			// timer.
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
