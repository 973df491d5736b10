/*
 * Spawns the rocks prefab 24 seconds after Start, then again every 28 seconds.
 */
using UnityEngine;

public class GenerateRockall : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {
        InvokeRepeating("CreateRockall", 24, 28);

    }

    void CreateRockall()
    {
        Instantiate(rocks);
    }
}
