/*
 * Spawns the rocks prefab 26 seconds after Start, then again every 20 seconds.
 */
using UnityEngine;

public class GenerateRiba2 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateRibaNemo", 26, 20);

    }

    void CreateRibaNemo()
    {
        Instantiate(rocks);
    }
}
