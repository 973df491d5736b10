/*
 * Gives the bomb its starting velocity and lowers its spawn height by a random amount from 0 to
 * range, which is 0 to 6 units by default.
 */
using UnityEngine;

public class Bombs : MonoBehaviour {
    public Vector2 velocity = new Vector2(-10, 0);
    public float range    = 6;

    // Use this for initialization
    void Start() {
        rigidbody2D.velocity = velocity;
        transform.position = new Vector3(transform.position.x, transform.position.y - range * Random.value, transform.position.z);

    }
}
