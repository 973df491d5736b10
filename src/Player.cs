/*
 * Drives the player in the game scene. Holding the pointer moves the character, either easing it
 * toward the pointer or adding the pointer's motion each frame, depending on controlType. A
 * collider whose name contains Bomb or Stena, or leaving the screen vertically, calls Die, which
 * uses up a life and then either reloads the scene or, on the last life, freezes time, saves the
 * scores and shows the game-over popup. Other name matches add 100 or 500 points. Die also counts
 * deaths and calls ShowInterstitial on the Android activity when that count reaches adCounter.
 */
using UnityEngine;

/// <summary>
/// Serializable so the limits can be edited in the Inspector wherever a Boundary is used as a
/// field.
/// </summary>
[System.Serializable]
public class Boundary {
    public float xMin, xMax, yMin, yMax;
}

public class Player : MonoBehaviour {
    public Vector2 jumpForce = new Vector2(0, 100);
    /// <summary>
    /// A value of 1 eases the player toward the pointer, 2 adds the pointer's motion each frame,
    /// and any other value leaves the player still while the pointer is held.
    /// </summary>
    public int controlType = 1;
    public GameObject ExplosionGO;

    private Animator anim;
    /// <summary>
    /// Cleared only when the last life is lost. While it is false, drag input is ignored, but the
    /// home button still works.
    /// </summary>
    [HideInInspector] public bool gameActive = true;
    /// <summary>
    /// currentScore covers one life, because Die reloads the scene. The best score across lives in
    /// a run is carried in GlobalVariables.bestScore.
    /// </summary>
    private int currentScore = 0, bestScoreSoFar=0;
    private TextMesh lives, score, best;
    private Transform textHolder;
    private string clickedItem = string.Empty;
    private string releasedItem;
    private GameObject pressedButton;
    private Vector3 originalScale;
    /// <summary>
    /// Latches after the first off-screen crash so Die runs once, not on every frame the player
    /// stays off screen.
    /// </summary>
    private bool outOfBounds = false;

    // dragging
    private float startX = 0, endX=0, startY=0, endY=0, offsetX = 0, offsetY = 0;

    // Use this for initialization
    void Start () {
        SoundManager.Instance.play_BgMusic();

        anim = GetComponent<Animator>();

        textHolder = Camera.main.transform.Find("TextHolder");
        // Pins the text holder to the view's top-left corner: viewport (0,0) gives the left edge x
        // and viewport (1,1) gives the top edge y.
        textHolder.position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x, Camera.main.ViewportToWorldPoint(Vector3.one).y, textHolder.position.z);

        lives = textHolder.Find("LivesText").GetComponent<TextMesh>();
        score = textHolder.Find("ScoreText").GetComponent<TextMesh>();
        best = textHolder.Find("BestScoreText").GetComponent<TextMesh>();

        lives.text = "Lives: " + GlobalVariables.lives;
        score.text = "Score: " + currentScore;
        best.text = "Best: " + GlobalVariables.bestScore;

        // Static flags survive the scene reload, so the stop set by a bomb hit must be undone here
        // for each new life.
        Scroll.canMove = true;
        Probascroll.canMove = true;
        Obstacle.canMove = true;
        gameActive = true;
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)) {

            // Preverja dotik na gumb
            clickedItem = RaycastFunction(Input.mousePosition);
            if (clickedItem.Equals("ButtonHome")) {
                pressedButton = GameObject.Find(clickedItem);
                originalScale = pressedButton.transform.localScale;
                pressedButton.transform.localScale *= 0.8f;
            }

            // Both control types record the press point as the start, so the first held frame's
            // offset measures only movement since the press.
            if (gameActive) {
                if (controlType == 1) {
                    // Mouse control
                    startX = endX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
                    startY = endY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
                }
                else {
                    // Drag control
                    startX = endX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
                    startY = endY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
                }
            }
            
        }
        else if(Input.GetMouseButton(0)) {
            if (gameActive) { 
            endX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            endY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;

            // The offset is the pointer's world movement since the last frame; for example, x
            // moving from 1.0 to 1.2 gives offsetX 0.2.
            offsetX = endX - startX;
            offsetY = endY - startY;

                // Mode 1 covers 15 × deltaTime of the remaining gap each frame, about a quarter at
                // 60 fps. Mode 2 adds 97% of offsetX and all of offsetY, so in the example the
                // player moves 0.194 to the right.
                if (controlType == 1) {
                    // Mouse control
                    transform.position = Vector3.Lerp(transform.position, new Vector3(endX, endY, transform.position.z), Time.deltaTime * 15);
                }
                else if (controlType == 2) {
                    // Drag control
                    // Toggle the time in which the X-offset action has effect, creates snappy or loose response
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, transform.position.x + offsetX, 0.97f), Mathf.Lerp(transform.position.y, transform.position.y + offsetY, 1), transform.position.z);

                }
            // Moving the start to the current point makes each frame apply only its new motion,
            // not the whole drag again.
            startX = endX;
            startY = endY;
        }
        }
        else if (Input.GetMouseButtonUp(0)) {

            releasedItem = RaycastFunction(Input.mousePosition);
            if (pressedButton != null) {
                pressedButton.transform.localScale = originalScale;
            }

            if (clickedItem.Equals(releasedItem)) {

                  if (releasedItem.Equals("ButtonHome")) {
                    SoundManager.Instance.play_buttonClick();
                    // Die sets timeScale to 0 on the last life and that value persists across
                    // scenes, so it is restored to 1 before loading scene 1.
                    Time.timeScale = 1;
                    Application.LoadLevel(1);
                }
                
            }

            if(gameActive) {
        startX = endX = startY = endY = 0;
        }

    }

        // Runs every frame, whatever the input. Only the vertical screen position is checked
        // against 0 through Screen.height.
        Vector2 screenPos = Camera.main.WorldToScreenPoint(transform.position);

            if (screenPos.y > Screen.height || screenPos.y < 0) {
            if (!outOfBounds) {
                SoundManager.Instance.play_Crash();
                outOfBounds = true;

                Die();
                }

            }

    }
    void OnTriggerEnter2D(Collider2D col) {

        // These are substring checks, so a name such as Bomb(Clone) matches. The checks are
        // independent, so every branch whose key the name contains will run.
        if (col.name.Contains("Bomb")) {

            // A bomb hit stops all scrolling and obstacle motion, makes the body kinematic and
            // hides the sprite, then calls Die one second later.
            PlayExplosion();
            SoundManager.Instance.play_Bomb();

            Destroy(col.gameObject);

            Scroll.canMove = false;
            Probascroll.canMove = false;
            Obstacle.canMove = false;
            rigidbody2D.isKinematic = true;
            GetComponent<SpriteRenderer>().enabled = false;

            Invoke("Die", 1);
        }

        if (col.name.Contains("Riba1Blue"))
        {

            SoundManager.Instance.play_CoinRed();
            // Pickups worth 100 play the red coin sound, and pickups worth 500 play the gold coin
            // sound.
            currentScore = currentScore + 100;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("Kornjaca4"))
        {

            SoundManager.Instance.play_CoinGold();
            currentScore = currentScore + 500;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("Riba11"))
        {

            SoundManager.Instance.play_CoinGold();
            currentScore = currentScore + 500;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("RibaLjubicasta"))
        {

            SoundManager.Instance.play_CoinGold();
            currentScore = currentScore + 500;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("RibaNemo"))
        {

            SoundManager.Instance.play_CoinGold();
            currentScore = currentScore + 500;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("RibaZlatna"))
        {

            SoundManager.Instance.play_CoinGold();
            currentScore = currentScore + 500;
            score.text = "Score: " + currentScore;
        }


        if (col.name.Contains("Riba3"))
        {

            SoundManager.Instance.play_CoinRed();
            currentScore = currentScore + 100;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("Riba2"))
        {

            SoundManager.Instance.play_CoinRed();
            currentScore = currentScore + 100;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("Riba15"))
        {

            SoundManager.Instance.play_CoinRed();
            currentScore = currentScore + 100;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("Riba5"))
        {

            SoundManager.Instance.play_CoinRed();
            currentScore = currentScore + 100;
            score.text = "Score: " + currentScore;
        }

        if (col.name.Contains("Riba13"))
        {

            SoundManager.Instance.play_CoinRed();
            currentScore = currentScore + 100;
            score.text = "Score: " + currentScore;
        }

        // Stena ends the life at once, without the one-second delay used for bombs.
        if (col.name.Contains("Stena")) {
            SoundManager.Instance.play_Crash();
            Die();
        }


    }

    /// <summary>
    /// Spawns the ExplosionGO prefab and moves it to the player's current position.
    /// </summary>
    void PlayExplosion() {
        GameObject explosionInstance = (GameObject) Instantiate(ExplosionGO);
        explosionInstance.transform.position = transform.position;
    }

    /// <summary>
    /// Disabling the collider first keeps later trigger contacts from calling Die again during this
    /// life.
    /// </summary>
    void Die() {
        GetComponent<Collider2D>().enabled = false;
        GlobalVariables.lives = GlobalVariables.lives - 1;

        // For example, with 3 starting lives, deaths one and two reload the scene and death three
        // shows the popup.
        if (GlobalVariables.lives == 0)
        {
            rigidbody2D.isKinematic = true;
            // A timeScale of 0 freezes physics and Invoke timers until the home button sets it
            // back to 1.
            Time.timeScale = 0;
            // bestScore is the best single life in this run. hiScore is the all-time best, saved
            // under HiScore only when it rises.
            if(currentScore > GlobalVariables.bestScore) {
                GlobalVariables.bestScore = currentScore;
            }
            if(GlobalVariables.bestScore > GlobalVariables.hiScore) {
                GlobalVariables.hiScore = GlobalVariables.bestScore;
                PlayerPrefs.SetInt("HiScore", GlobalVariables.hiScore);
            }
            Camera.main.transform.Find("GameOverPopup/AnimationHolder/Popup/GameOverBestScoreText").GetComponent<TextMesh>().text = "Best Score: " + GlobalVariables.bestScore;
            Camera.main.transform.Find("GameOverPopup/AnimationHolder/Popup/GameOverHiScoreText").GetComponent<TextMesh>().text = "Hi Score: " + GlobalVariables.hiScore;
            Camera.main.transform.Find("GameOverPopup").gameObject.SetActive(true);
            gameActive = false;
        }
        else {
            if (currentScore > GlobalVariables.bestScore)
            {
                GlobalVariables.bestScore = currentScore;
            }

            // Reloading the scene resets this Player and its score, while lives and bestScore
            // carry over because they are static.
            Application.LoadLevel(Application.loadedLevel);
        }

        // Every death counts. When the count equals adCounter it resets to 0, so an adCounter of 3
        // makes the call on every third death.
        GlobalVariables.currentCount += 1;

        if (GlobalVariables.currentCount == GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>().adCounter) {
            GlobalVariables.currentCount = 0;

            // Any exception from the Java calls is caught and only logged, so a failure does not
            // interrupt Die.
            try
            {
                using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject javaActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        javaActivity.Call("ShowInterstitial");
                    }
                }
            }
            catch
            {
                Debug.Log("Error Contacting Android!");
            }
        }

    }

    void ShowBanner() { 
    }

    /// <summary>
    /// Uses the same 35-unit 3D raycast from the main camera as the menu, returning the hit
    /// collider's name or an empty string.
    /// </summary>
    string RaycastFunction(Vector3 pos) {

        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit, 35)) {

            return hit.collider.name;
        }

        return string.Empty;

    }

    }
