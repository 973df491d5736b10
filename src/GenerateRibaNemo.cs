/*
 * Spawns the rocks prefab 22 seconds after Start, then again every 20 seconds.
 */
using UnityEngine;

public class GenerateRibaNemo : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateRibaNemo", 22, 20);

    }

    void CreateRibaNemo()
    {
        Instantiate(rocks);
    }
}
