/*
 * Spawns a copy of the rocks prefab, at its saved position, 33 seconds after Start and then every
 * 39 seconds.
 */
using UnityEngine;

public class GenerateCoinHorse1All : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateCoinHorse1All", 33, 39);

    }

    void CreateCoinHorse1All()
    {
        Instantiate(rocks);
    }
}
