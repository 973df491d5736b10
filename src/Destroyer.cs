/*
 * Provides DestroyGameObject, which removes the game object this script is attached to.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	void DestroyGameObject () {
        Destroy(gameObject);
	}
}
