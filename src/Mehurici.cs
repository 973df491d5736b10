/*
 * Gives the object a leftward velocity and lowers its spawn height by a random amount from 0 to
 * range, which is 0 to 4 units by default.
 */
using UnityEngine;

public class Mehurici : MonoBehaviour
{
    public Vector2 velocity = new Vector2(-4, 0);
    public float range = 4;

    // Use this for initialization
    void Start()
    {
        rigidbody2D.velocity = velocity;
        transform.position = new Vector3(transform.position.x, transform.position.y - range * Random.value, transform.position.z);

    }
}
