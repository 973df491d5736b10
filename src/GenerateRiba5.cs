/*
 * Spawns the rocks prefab 30 seconds after Start, then again every 20 seconds.
 */
using UnityEngine;

public class GenerateRiba5 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateRiba5", 30, 20);

    }

    void CreateRiba5()
    {
        Instantiate(rocks);
    }
}
