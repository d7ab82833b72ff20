/*
 * Moves a traffic car forward at 15 units per second and removes it 8 seconds after the player
 * passes it, or 1 second after it touches an obstacle.
 */
using UnityEngine;

public class destroycar : MonoBehaviour {
	Rigidbody rb;
	public GameObject player;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}
	
	void Awake () {
		player = GameObject.FindWithTag ("Player");
	}
	void Update () {
		rb.transform.Translate (Vector3.forward * Time.deltaTime * 15);
		if (player.transform.position.z > transform.position.z) {
			Destroy (this.gameObject,8f);
		}
		
		
	}

	void OnTriggerEnter(Collider other) {

		if(other.tag == "Obstacle"){
			Destroy(this.gameObject,1f);
		}
	}
}
