/*
 * Spawns a copy of the rocks prefab, at its saved position, 18 seconds after Start and then every
 * 51 seconds.
 */
using UnityEngine;

public class GenerateQueenCoinAll : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateQueenCoinAll", 18, 51);

    }

    void CreateQueenCoinAll()
    {
        Instantiate(rocks);
    }
}
