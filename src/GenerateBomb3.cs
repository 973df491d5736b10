/*
 * Spawns the rocks prefab 53 seconds after Start, then again every 22 seconds.
 */
using UnityEngine;

public class GenerateBomb3 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateBomb3", 53, 22);

    }

    void CreateBomb3()
    {
        Instantiate(rocks);
    }
}
