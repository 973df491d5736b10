/*
 * Spawns the rocks prefab 22 seconds after Start, then again every 20 seconds.
 */
using UnityEngine;

public class GenerateRiba1 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateRiba11", 22, 20);

    }

    void CreateRiba11()
    {
        Instantiate(rocks);
    }
}
