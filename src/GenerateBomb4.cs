/*
 * Spawns the rocks prefab 58 seconds after Start, then again every 22 seconds.
 */
using UnityEngine;

public class GenerateBomb4 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateBomb4", 58, 22);

    }

    void CreateBomb4()
    {
        Instantiate(rocks);
    }
}
