/*
 * Spawns the rocks prefab 3 seconds after Start and then every 12 seconds, and plays the bubbles
 * sound 4 seconds after each spawn.
 */
using UnityEngine;

public class GenerateMehurici : MonoBehaviour
{

    public GameObject rocks;

    void Start()
    {

        InvokeRepeating("CreateMehurici", 3, 12);

    }

    void CreateMehurici()
    {
        Instantiate(rocks);
        Invoke("PlayBubblesSound", 4);
    }

    void PlayBubblesSound()
    {
        SoundManager.Instance.play_Bubbles();
    }
}
