/*
 * Spawns a copy of the rocks prefab, at its saved position, 17 seconds after Start and then every
 * 29 seconds.
 */
using UnityEngine;

public class GenerateBlueCoinAll : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateBlueCoinAll", 17, 29);

    }

    void CreateBlueCoinAll()
    {
        Instantiate(rocks);
    }
}
