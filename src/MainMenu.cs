/*
 * Runs the main menu. Start plays music if it is on, shows the off icons for any disabled sound or
 * music setting, and shows the saved high score. Each frame, a mouse press raycasts to find the
 * button under the cursor, and a release raycasts again and acts only if it hits the same button.
 * Play resets lives and the run's best score and loads scene 3. The sound and music buttons flip
 * their off icon, the SoundManager flag and a PlayerPrefs key, and the policy button opens a web
 * page.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    /// <summary>
    /// Holds the name of the collider under the cursor at press time, or an empty string if nothing
    /// was hit.
    /// </summary>
    private string clickedItem = string.Empty;
    private string releasedItem;
    private GameObject pressedButton;
    private Vector3 originalScale;
    
    private Transform soundOff, musicOff;

    // Use this for initialization
    void Start () {
        if (SoundManager.Instance.musicOn == 1) {
            SoundManager.Instance.play_BgMusic();
        }

        soundOff = GameObject.Find("ButtonSoundOff").transform;
        musicOff = GameObject.Find("ButtonMusicOff").transform;

        // A value of 0 means off, so the matching off icon is made visible over its button.
        if (SoundManager.Instance.musicOn == 0) {
            musicOff.renderer.enabled = true;
        }
        if (SoundManager.Instance.soundOn == 0) {
            soundOff.renderer.enabled = true;
        }
        
        // Shows the high score that GlobalVariables read from PlayerPrefs.
        GameObject.Find ("HiScore").GetComponent<TextMesh>().text = "HI SCORE: " + GlobalVariables.hiScore;

	}

	// Update is called once per frame
	void Update () {

        // Escape quits as soon as the key is released, whatever else is happening in the menu.
        if (Input.GetKeyUp(KeyCode.Escape))
            {
                Application.Quit();
            }


        if (Input.GetMouseButtonDown(0)) {

            clickedItem = RaycastFunction(Input.mousePosition);

            // Only the Play button shrinks to 80% when pressed, and originalScale is restored when
            // the mouse is released.
            if (clickedItem.Equals("ButtonPlay")) {
                pressedButton = GameObject.Find(clickedItem);
                originalScale = pressedButton.transform.localScale;
                pressedButton.transform.localScale *= 0.8f;
            }

        }


        else if (Input.GetMouseButtonUp(0)) {

            releasedItem = RaycastFunction(Input.mousePosition);

            // pressedButton keeps the last button pressed, so its saved scale is restored on every
            // release.
            if (pressedButton != null) {
                pressedButton.transform.localScale = originalScale;
            }

            // A click counts only when press and release hit the same collider, so sliding off a
            // button cancels it. Two misses both give an empty string, which matches no button.
            if (clickedItem.Equals(releasedItem)) {



                if (releasedItem.Equals("ButtonPlay")) {

                    // Restores the starting lives and clears the run's best score before the game
                    // scene loads.
                    GlobalVariables.lives = GlobalVariables.startLives;
                    GlobalVariables.bestScore = 0;

                    SoundManager.Instance.play_buttonClick();
                    Application.LoadLevel(3);
                }
                else if (releasedItem.Equals("ButtonSoundOn")) {

                    // The off icon's visibility is the current state: if it is showing, sound was
                    // off and is now turned on, with a click to confirm it.
                    if (soundOff.renderer.enabled) {
                        soundOff.renderer.enabled = false;
                        SoundManager.Instance.soundOn = 1;
                        SoundManager.Instance.play_buttonClick();
                        PlayerPrefs.SetInt("SoundOn", 1);
                    }
                    else {
                        soundOff.renderer.enabled = true;
                        SoundManager.Instance.soundOn = 0;
                        PlayerPrefs.SetInt("SoundOn", 0);
                    }

                }
                else if (releasedItem.Equals("ButtonMusicOn")) {
                    // Same toggle for music, which also starts or stops the background track right
                    // away.
                    if (musicOff.renderer.enabled) {
                        musicOff.renderer.enabled = false;
                        SoundManager.Instance.musicOn = 1;
                        SoundManager.Instance.play_BgMusic();
                        PlayerPrefs.SetInt("MusicOn", 1);
                    }
                    else {
                        musicOff.renderer.enabled = true;
                        SoundManager.Instance.musicOn = 0;
                        SoundManager.Instance.stop_BgMusic();
                        PlayerPrefs.SetInt("MusicOn", 0);
                    }


                }
                else if (releasedItem.Equals("ButtonPrivacyPolicy")) {
                    Application.OpenURL("https://casualgames.example/privacy-policy");

                }

            }
           
        }

	}

    /// <summary>
    /// Casts a 3D physics ray from the main camera through the screen point, up to 35 units, and
    /// returns the hit collider's name or an empty string on a miss, so buttons need 3D colliders.
    /// </summary>
    string RaycastFunction(Vector3 pos) {

        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit, 35)) {

            return hit.collider.name;
        }

        return string.Empty;

    }

    void ShowBanner() { 
    }
}
