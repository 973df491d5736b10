/*
 * Destroys any 3D collider tagged Coin that enters this object's trigger.
 */
using UnityEngine;

public class Coin4 : MonoBehaviour {

    void OnTriggerEnter(Collider col) {

        if (col.gameObject.tag == "Coin")
        {
            Destroy(col.gameObject);
        }
    
    }
}
