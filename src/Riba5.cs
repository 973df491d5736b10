/*
 * On start, applies the set velocity and shifts the object down randomly, by up to 2 units with
 * the default range.
 */
using UnityEngine;

public class Riba5 : MonoBehaviour {
	
	public Vector2 velocity = new Vector2(-4, 0);
	public float range = 2.0f;
	
	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = velocity;
		transform.position = new Vector3(
			transform.position.x,
			transform.position.y - range * Random.value,
			transform.position.z);
	}
}
