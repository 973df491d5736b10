using UnityEngine;

public class LayerAmoving : MonoBehaviour
{
    public Vector2 velocity = new Vector2(-9, 0);
    // Use this for initialization
    void Start()
    {
        // Velocity is set once; the canMove flags never halt this layer.
        rigidbody2D.velocity = velocity;

    }
}
