/*
 * Spawns a copy of the rocks prefab, at its saved position, 5 seconds after Start and then every 9
 * seconds.
 */
using UnityEngine;

public class GenerateCoinGoldAll : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateCoinGoldAll", 5, 9);

    }

    void CreateCoinGoldAll()
    {
        Instantiate(rocks);
    }
}
