/*
 * Holds the static lives and score values that are shared across scenes. It keeps its own object
 * alive through scene loads, reads the saved HiScore, and loads scene 1 after two seconds.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {

    public static int lives = 3;
    public static int hiScore, bestScore, startLives;

    /// <summary>
    /// Player reads adCounter by finding this object, and compares it with currentCount to pace the
    /// Android interstitial call.
    /// </summary>
    public int adCounter;
    public static int currentCount = 0;

    // Use this for initialization
    void Start () {

        DontDestroyOnLoad(this.gameObject);

        if (PlayerPrefs.HasKey("HiScore")) {
            hiScore = PlayerPrefs.GetInt("HiScore");
        }

        // Records the starting lives so the menu's Play button can reset lives for a new run.
        startLives = lives;

        Invoke("LoadScene", 2);

	}

    void LoadScene() {
        Application.LoadLevel(1);
    }
	
}
