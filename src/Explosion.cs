/*
 * Destroys any 2D collider named exactly Player that enters this trigger.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.name == "Player")
        {
            Destroy(col.gameObject);
        }

    }


}
