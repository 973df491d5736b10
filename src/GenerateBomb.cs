/*
 * Spawns the rocks prefab 16 seconds after Start, then again every 14 seconds.
 */
using UnityEngine;

public class GenerateBomb : MonoBehaviour {

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateBomb", 16, 14);

    }

    void CreateBomb()
    {
        Instantiate(rocks);
    }
}
