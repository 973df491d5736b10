/*
 * Spawns the rocks prefab 10 seconds after Start, then again every 10 seconds.
 */
using UnityEngine;

public class GenerateLayerB : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateLayerB", 10, 10);

    }

    void CreateLayerB()
    {
        Instantiate(rocks);
    }
}
