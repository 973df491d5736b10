/*
 * Spawns the rocks prefab 27.9 seconds after Start, then again every 28 seconds.
 */
using UnityEngine;

public class GenerateLayerC : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateLayerB", 27.9f, 28);

    }

    void CreateLayerB()
    {
        Instantiate(rocks);
    }
}
