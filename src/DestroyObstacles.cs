/*
 * Destroys any 2D collider tagged Coin or Environment that enters this object's trigger.
 */
using UnityEngine;

public class DestroyObstacles : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Coin" || col.tag.Equals("Environment"))
        {
            Destroy(col.gameObject);
        }

    }
}
