using UnityEngine;

public class PociskBehaviour : MonoBehaviour {
	private const float MAX_X_POS = 10f;
	
	// units along x each frame; positive is to the right, as the player fires
	public float direction = 0.5f;
	
	private Transform t;
	
	// Use this for initialization
	void Start () {
		t = transform;
	}
	
	// Update is called once per frame
	void Update () {
		t.position += Vector3.right*direction;
		
		// Destroys the bullet once it has left the screen on either side.
		if(Mathf.Abs(t.position.x) > MAX_X_POS){
			Destroy(gameObject);
		}
	}
}
