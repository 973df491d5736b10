/*
 * Destroys any 2D collider that enters this trigger if its name contains Coin or its tag is Coin.
 */
using UnityEngine;

public class Coin7 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }


    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.name.Contains("Coin") || col.tag.Equals("Coin"))
        {
            Destroy(col.gameObject);
        }

    }
}
