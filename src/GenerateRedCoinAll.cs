/*
 * Spawns a copy of the rocks prefab, at its saved position, 18 seconds after Start and then every
 * 28 seconds.
 */
using UnityEngine;

public class GenerateRedCoinAll : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateRedCoinAll", 18, 28);

    }

    void CreateRedCoinAll()
    {
        Instantiate(rocks);
    }
}
