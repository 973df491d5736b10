/*
 * Spawns the rocks prefab 20 seconds after Start, then again every 20 seconds.
 */
using UnityEngine;

public class GenerateKornjaca4 : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateKornjaca4", 20, 20);

    }

    void CreateKornjaca4()
    {
        Instantiate(rocks);
    }
}
