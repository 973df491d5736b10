/*
 * Spawns a copy of the rocks prefab, at its saved position, 22 seconds after Start and then every
 * 20 seconds.
 */
using UnityEngine;

public class GenerateRibaLjubicasta : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateRibaLjubicasta", 22, 20);

    }

    void CreateRibaLjubicasta()
    {
        Instantiate(rocks);
    }
}
