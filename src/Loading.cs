/*
 * Waits two seconds after Start and then loads scene index 2.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

    // Use this for initialization
    void Start () {

        Invoke("LoadGameScene", 2);
	}
	
    void LoadGameScene()
    {
        Application.LoadLevel(2);
    }
}
