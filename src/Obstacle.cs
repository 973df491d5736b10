/*
 * Moves the obstacle left from a spawn height lowered at random by up to range units. It sets its
 * velocity to zero on every frame while the shared static canMove flag is false, and Player clears
 * and sets that flag.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

    public Vector2 velocity = new Vector2(-4, 0);
    public float range = 2;
    public static bool canMove = true;
    // Use this for initialization
    void Start () {
        rigidbody2D.velocity = velocity;
        transform.position = new Vector3(transform.position.x, transform.position.y - range * Random.value, transform.position.z);

    }

    void Update()
    {
        if (!canMove)
        {
            rigidbody2D.velocity = Vector2.zero;
        }
    }
}
