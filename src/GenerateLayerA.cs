/*
 * Spawns the rocks prefab 41 seconds after Start, then again every 41 seconds.
 */
using UnityEngine;

public class GenerateLayerA : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateLayerA", 41, 41);

    }

    void CreateLayerA()
    {
        Instantiate(rocks);
    }
}
