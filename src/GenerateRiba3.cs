/*
 * Spawns the rocks prefab 28 seconds after Start, then again every 20 seconds.
 */
using UnityEngine;

public class GenerateRiba3 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateRibaZlatna", 28, 20);

    }

    void CreateRibaZlatna()
    {
        Instantiate(rocks);
    }
}
