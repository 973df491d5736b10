/*
 * Spawns the rocks prefab 22 seconds after Start, then again every 13 seconds.
 */
using UnityEngine;

public class GenerateBomb2 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateBomb2", 22, 13);

    }

    void CreateBomb2()
    {
        Instantiate(rocks);
    }
}
