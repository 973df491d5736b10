/*
 * Spawns a copy of the rocks prefab, at its saved position, 45 seconds after Start and then every
 * 39 seconds.
 */
using UnityEngine;

public class GenerateCoinHorse2All : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateCoinHorse2All", 45, 39);

    }

    void CreateCoinHorse2All()
    {
        Instantiate(rocks);
    }
}
