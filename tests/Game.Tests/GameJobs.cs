// Each job of the game, run through the host's scenes as a player runs it: input for a frame, frames,
// then what the player would see or what is saved.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runtime, Console, PlayerPrefs and the game's static fields are all shared, so tests run one at a
/// time and each starts from the state the constructor sets.
/// </summary>
public class GameJobs
{
    readonly StringWriter printed = new StringWriter();

    public GameJobs()
    {
        // The screen and the speakers exist only as printed lines, so assertions read the captured
        // output.
        Console.SetOut(printed);
        Scenes.Register();
        // The file is deleted before Reset, and Reset drops the cached values. Both are needed for
        // PlayerPrefs to start empty.
        File.Delete("PlayerPrefs.txt");
        Runtime.Reset();
        // Static game fields survive Reset, so they are set back by hand.
        GlobalVariables.lives = 3;
        GlobalVariables.hiScore = GlobalVariables.bestScore = GlobalVariables.startLives = GlobalVariables.currentCount = 0;
        Scroll.canMove = Probascroll.canMove = Obstacle.canMove = true;
    }

    static void Save(string prefs)
    {
        // Reset after writing makes PlayerPrefs read the new file at first use. Reset also empties
        // the world, so Save must come before any scene is loaded.
        File.WriteAllText("PlayerPrefs.txt", prefs);
        Runtime.Reset();
    }

    static string[] Saved() => File.ReadAllLines("PlayerPrefs.txt");
    /// <summary>
    /// Only whole printed lines equal to line are counted.
    /// </summary>
    int Count(string line) => printed.ToString().Split(Environment.NewLine).Count(l => l == line);
    /// <summary>
    /// Drops the captured output, so later counts see only what follows.
    /// </summary>
    void Forget() => printed.GetStringBuilder().Clear();
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    static void ToMenu()
    {
        Runtime.Load(0);
        // The splash level moves on after two seconds, and 2.1 s is 105 frames of 0.02 s, which is
        // enough to be on level 1.
        Runtime.Run(2.1f);
    }

    static void Click(float x, float y)
    {
        // Press and Release each run one frame at the same point, so a click takes two frames.
        Runtime.Press(x, y);
        Runtime.Release(x, y);
    }

    // Through the menu's Play button and the loading scene, up to the game scene's first frame.
    static GameObject ToGame()
    {
        ToMenu();
        Click(400, 240);
        // The level switch happens at the end of a frame. The extra frame then runs Start on the
        // game scene's scripts.
        while (Application.loadedLevel != 2)
            Runtime.Frame();
        Runtime.Frame();
        return GameObject.Find("Player");
    }

    // Has the spawner make its thing, as its InvokeRepeating would, and lets it swim in for 0.3 s
    // while the swimmer waits at its start, out of the way.
    static GameObject Spawn(string spawner, string method, string clone)
    {
        // The player goes back to -5,0 first, so the new thing does not touch it while it swims in
        // from 9,3.
        GameObject.Find("Player").transform.position = new Vector3(-5, 0, 0);
        GameObject.Find(spawner).SendMessage(method);
        Runtime.Run(0.3f);
        return GameObject.Find(clone);
    }

    static void Touch(GameObject player, GameObject thing)
    {
        // Putting the player on the thing makes their boxes overlap, so the next frame's trigger
        // pass sends OnTriggerEnter2D to both.
        player.transform.position = thing.transform.position;
        Runtime.Frame();
    }

    static void Leave(float y)
    {
        // 0.1 s is 5 frames at the given height, long enough for the scripts to notice the player
        // is off screen.
        GameObject.Find("Player").transform.position = new Vector3(-5, y, 0);
        Runtime.Run(0.1f);
    }

    [Fact]
    public void Splash_reads_the_saved_settings_and_reaches_the_menu_after_two_seconds()
    {
        // The settings are saved before the splash level loads, so its scripts read HiScore 700
        // and SoundOn 0.
        Save("HiScore=700\nSoundOn=0\nMusicOn=1\n");
        Runtime.Load(0);
        // 1.9 s is 95 frames, short of the two-second switch; 0.2 s more passes it.
        Runtime.Run(1.9f);
        Assert.Equal(0, Application.loadedLevel);
        Runtime.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(700, GlobalVariables.hiScore);
        Assert.Equal(0, SoundManager.Instance.soundOn);
        Assert.NotNull(GameObject.Find("GlobalVariables"));
        Assert.Contains("HiScore: HI SCORE: 700", printed.ToString());
    }

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void Menu_plays_music_only_when_on_and_shows_the_saved_off_icons(int on)
    {
        // on sets both settings at once: music plays on times, and each off icon shows only when
        // on is 0.
        Save($"SoundOn={on}\nMusicOn={on}\n");
        ToMenu();
        Assert.Equal(on, Count("play bgMusic"));
        Assert.Equal(on == 0, Find<Renderer>("ButtonSoundOff").enabled);
        Assert.Equal(on == 0, Find<Renderer>("ButtonMusicOff").enabled);
    }

    [Fact]
    public void Sound_button_toggles_the_icon_the_setting_and_the_click()
    {
        ToMenu();
        // 208,96 is the sound button at world -4,-3: 400 - 4×48 and 240 - 3×48.
        Click(208, 96);
        Assert.True(Find<Renderer>("ButtonSoundOff").enabled);
        Assert.Equal(0, SoundManager.Instance.soundOn);
        Assert.Contains("SoundOn=0", Saved());
        // With sound off, neither the click nor the crash sound prints anything.
        SoundManager.Instance.play_Crash();
        Assert.Equal(0, Count("play buttonClick") + Count("play crash"));
        Click(208, 96);
        Assert.False(Find<Renderer>("ButtonSoundOff").enabled);
        Assert.Equal(1, SoundManager.Instance.soundOn);
        Assert.Contains("SoundOn=1", Saved());
        // Only the click that turned sound back on played buttonClick.
        Assert.Equal(1, Count("play buttonClick"));
    }

    [Fact]
    public void Music_button_stops_and_starts_the_music_and_saves_it()
    {
        ToMenu();
        // Forget drops the menu's opening "play bgMusic", so the counts below see only what the
        // clicks cause.
        Forget();
        // 592,96 is the music button at world 4,-3.
        Click(592, 96);
        Assert.Equal(1, Count("stop bgMusic"));
        Assert.Contains("MusicOn=0", Saved());
        Click(592, 96);
        Assert.Equal(1, Count("play bgMusic"));
        Assert.Contains("MusicOn=1", Saved());
    }

    [Fact]
    public void Play_button_shrinks_while_held_and_a_full_click_starts_a_new_run()
    {
        Runtime.Load(0);
        // The press starts on the splash level and is held through the switch to the menu.
        // Releasing it there must not count as a click on ButtonPlay.
        Runtime.Press(400, 240);
        Runtime.Run(2.1f);
        Runtime.Release(400, 240);
        Assert.Equal(1, Application.loadedLevel);
        var play = GameObject.Find("ButtonPlay").transform;
        Runtime.Press(400, 240);
        // Holding on the button scales it to 0.8. Releasing away from it at 700,400 sets it back
        // to 1 without the click sound or a level change.
        Assert.Equal(0.8f, play.localScale.x, 4);
        Runtime.Release(700, 400);
        Runtime.Frame();
        Assert.Equal(1f, play.localScale.x, 4);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, Count("play buttonClick"));

        // lives 1 and bestScore 500 are set beforehand, so the assertions can show that a full
        // click starts a fresh run with 3 lives and best 0.
        GlobalVariables.lives = 1;
        GlobalVariables.bestScore = 500;
        Click(400, 240);
        Assert.Equal(3, GlobalVariables.lives);
        Assert.Equal(0, GlobalVariables.bestScore);
        Assert.Equal(1, Count("play buttonClick"));
        // The click first leads to loading level 3, which hands over to level 2 about two seconds
        // later.
        Assert.Equal(3, Application.loadedLevel);
        Runtime.Run(1.9f);
        Assert.Equal(3, Application.loadedLevel);
        Runtime.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Privacy_button_opens_the_policy_and_escape_quits()
    {
        ToMenu();
        // 400,48 is the privacy button at world 0,-4.
        Click(400, 48);
        Assert.Equal(1, Count("open https://casualgames.example/privacy-policy"));
        // Key runs one frame with Escape released. Once quit is set, Run and the host's input loop
        // both stop.
        Runtime.Key(KeyCode.Escape);
        Assert.True(Runtime.quit);
        Assert.Equal(1, Count("quit"));
    }

    [Fact]
    public void Pointer_eases_or_drags_the_swimmer_until_game_over()
    {
        var player = ToGame().transform;
        // Screen 400,240 is world 0,0. With the default control the swimmer eases towards that
        // point: it reaches -3.5 after the two frames of Press and Drag, and 0 after one more
        // second.
        Runtime.Press(400, 240);
        Runtime.Drag(400, 240);
        Assert.Equal(-3.5f, player.position.x, 3);
        Runtime.Run(1);
        Assert.Equal(0f, player.position.x, 3);
        Runtime.Release(400, 240);

        // controlType 2 makes the swimmer follow the drag. Screen 448,264 is world 1,0.5, and x
        // reads 0.97 after one frame. Screen y 500 is world y (500 - 240)/48 ≈ 5.4; this costs the
        // last life, and the swimmer then stops following.
        player.GetComponent<Player>().controlType = 2;
        GlobalVariables.lives = 1;
        Runtime.Press(400, 240);
        Runtime.Drag(448, 264);
        Assert.Equal(0.97f, player.position.x, 3);
        Assert.Equal(0.5f, player.position.y, 3);
        Runtime.Drag(448, 500);
        Assert.Equal(0, GlobalVariables.lives);
        var last = player.position;
        Runtime.Drag(100, 100);
        Assert.Equal(last.x, player.position.x);
        Assert.Equal(last.y, player.position.y);
    }

    [Fact]
    public void Keyboard_axes_move_the_swimmer_inside_the_boundary()
    {
        var player = ToGame().transform;
        // Axes 1 and 0.5 for 0.2 s (10 frames) at speed 5 move x by 5×0.2×1 = 1 and y by 5×0.2×0.5
        // = 0.5. Four more seconds push x against the boundary at 8.
        Runtime.Axes(1, 0.5f);
        Runtime.Run(0.2f);
        Assert.Equal(-4f, player.position.x, 3);
        Assert.Equal(0.5f, player.position.y, 3);
        Runtime.Axes(1, 0);
        Runtime.Run(4);
        Assert.InRange(player.position.x, 8f, 8.1f);
    }

    [Fact]
    public void Pickups_score_with_their_sounds_and_coins_are_taken_with_a_popup()
    {
        var player = ToGame();
        // RibaLjubicasta scores 500 with the coingold sound, and its +500 popup appears 1.5 to the
        // right of the player.
        Touch(player, Spawn("GenerateRibaLjubicasta", "CreateRibaLjubicasta", "RibaLjubicasta(Clone)"));
        Assert.Equal(1, Count("ScoreText: Score: 500"));
        Assert.Equal(1, Count("play coingold"));
        Assert.Equal(player.transform.position.x + 1.5f, GameObject.Find("+500(Clone)").transform.position.x, 4);

        // The next pickup adds 100, bringing the score to 600, with the coinred sound.
        Touch(player, Spawn("GenerateRiba2", "CreateRibaNemo", "Riba2(Clone)"));
        Assert.Equal(1, Count("ScoreText: Score: 600"));
        Assert.Equal(1, Count("play coinred"));

        var coin = Spawn("GenerateCoinGoldAll", "CreateCoinGoldAll", "CoinGold(Clone)");
        // The +100 popup is expected 0.25 + 0.08 left of the coin's spot before the touching
        // frame. The taken coin compares equal to null.
        var popupAt = coin.transform.position.x - 0.25f - 0.08f;
        Touch(player, coin);
        Assert.True(coin == null);
        Assert.Equal(popupAt, GameObject.Find("+100(Clone)").transform.position.x, 4);
    }

    [Fact]
    public void Bomb_explodes_freezes_the_sea_and_costs_a_life_a_second_later()
    {
        var player = ToGame();
        var bomb = Spawn("GenerateBomb", "CreateBomb", "Bomb(Clone)");
        // Touching the bomb destroys it, leaves an explosion copy at the player's x, clears all
        // three movement flags and hides the player's sprite.
        Touch(player, bomb);
        Assert.True(bomb == null);
        var explosion = GameObject.Find("Explosion(Clone)");
        Assert.Equal(player.transform.position.x, explosion.transform.position.x);
        Assert.False(Scroll.canMove || Probascroll.canMove || Obstacle.canMove);
        Assert.False(player.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Count("play bomb"));
        // The explosion's event removes it 0.5 s after it was made. The life is lost between 0.9
        // and 1.1 s after the touch.
        Runtime.Run(0.5f);
        Assert.True(explosion == null);
        Runtime.Run(0.4f);
        Assert.Equal(3, GlobalVariables.lives);
        Runtime.Run(0.2f);
        Assert.Equal(2, GlobalVariables.lives);
        Assert.Equal(1, Count("LivesText: Lives: 2"));

        player = GameObject.Find("Player");
        // A second explosion copy is made right on the player; after one frame the player is gone.
        Object.Instantiate(player.GetComponent<Player>().ExplosionGO, player.transform.position, Quaternion.identity);
        Runtime.Frame();
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void Leaving_the_screen_or_hitting_a_rock_costs_one_life_and_every_third_death_asks_for_an_ad()
    {
        // From 4 lives: Riba11 gives best 500. Leaving at y 5.5 and then at -5.5 costs two lives,
        // and the rock costs a third. Only the third death asks for the ad, and afterwards
        // currentCount is 0.
        GlobalVariables.lives = 4;
        var player = ToGame();
        Touch(player, Spawn("GenerateRiba1", "CreateRiba11", "Riba11(Clone)"));
        Leave(5.5f);
        Assert.Equal(3, GlobalVariables.lives);
        Assert.Equal(1, Count("LivesText: Lives: 3"));
        Assert.Equal(1, Count("BestScoreText: Best: 500"));
        Leave(-5.5f);
        Assert.Equal(2, GlobalVariables.lives);
        Assert.Equal(0, Count("android: ShowInterstitial"));

        Touch(GameObject.Find("Player"), Spawn("GenerateRockall", "CreateRockall", "Stena(Clone)"));
        Assert.Equal(1, GlobalVariables.lives);
        Assert.Equal(3, Count("play crash"));
        Assert.Equal(1, Count("android: ShowInterstitial"));
        Assert.Equal(0, GlobalVariables.currentCount);
    }

    [Theory]
    [InlineData(300, 500)]
    [InlineData(900, 900)]
    public void Last_life_shows_the_popup_freezes_time_and_saves_a_beaten_hi_score(int saved, int shown)
    {
        // Saved 300 is beaten by the run's 500, so 500 is shown and saved. Saved 900 is not
        // beaten, so 900 stays.
        Save($"HiScore={saved}\n");
        GlobalVariables.lives = 1;
        var player = ToGame();
        Touch(player, Spawn("GenerateRibaNemo", "CreateRibaNemo", "RibaNemo(Clone)"));
        Leave(5.5f);
        Assert.NotNull(GameObject.Find("GameOverPopup"));
        Assert.Equal(1, Count("GameOverBestScoreText: Best Score: 500"));
        Assert.Equal(1, Count($"GameOverHiScoreText: Hi Score: {shown}"));
        Assert.Contains($"HiScore={shown}", Saved());
        // With the popup up, timeScale is 0, so a second of frames adds no game time.
        var frozen = Time.time;
        Runtime.Run(1);
        Assert.Equal(frozen, Time.time);
        Assert.Equal(0, GlobalVariables.lives);
    }

    [Fact]
    public void Home_after_game_over_returns_to_the_menu_with_time_running()
    {
        GlobalVariables.lives = 1;
        ToGame();
        Leave(5.5f);
        Assert.Equal(0, Time.timeScale);
        Forget();
        // 400,144 is ButtonHome at world 0,-2. The press shrinks it to 0.8; the release sets
        // timeScale back to 1 and goes to the menu.
        Runtime.Press(400, 144);
        Assert.Equal(0.8f, GameObject.Find("ButtonHome").transform.localScale.x, 4);
        Runtime.Release(400, 144);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Count("play buttonClick"));
    }

    [Fact]
    public void Spawners_keep_their_schedules_and_the_left_edge_clears_coins_and_rocks()
    {
        var player = ToGame();
        // With the player's collider off, nothing is picked up and no life is lost while the
        // schedules run.
        player.GetComponent<Collider2D>().enabled = false;
        var start = Time.time;
        // Until(t) runs frames up to t seconds of game time after the first game frame, so each
        // check falls at a known point in the spawn schedules.
        void Until(float t) => Runtime.Run(t - (Time.time - start));

        // The first bubbles appear between 2.9 and 3.1 s, within y -1 to 3 and already left of
        // their 9,3 start. Their sound plays about a second later, and again by 7.1 s.
        Until(2.9f);
        Assert.Null(GameObject.Find("Mehurici(Clone)"));
        Until(3.1f);
        var bubbles = GameObject.Find("Mehurici(Clone)").transform;
        Assert.InRange(bubbles.position.y, -1f, 3f);
        Assert.True(bubbles.position.x < 9);
        Until(4.1f);
        Assert.Equal(1, Count("play bubbles"));
        Until(5.1f);
        var coin = GameObject.Find("CoinGold(Clone)");
        Until(7.1f);
        Assert.Equal(2, Count("play bubbles"));
        Until(10.1f);
        var layer = GameObject.Find("LayerB(Clone)");

        // By 15.9 s the left edge at x -10 has destroyed the coin and the layer. The bubbles have
        // passed it and still exist. The first bomb comes between 15.9 and 16.1 s, moving at x
        // speed -10.
        Until(15.9f);
        Assert.True(coin == null && layer == null);
        Assert.True(bubbles != null && bubbles.position.x < -10);
        Assert.Null(GameObject.Find("Bomb(Clone)"));
        Until(16.1f);
        var bomb = GameObject.Find("Bomb(Clone)");
        Assert.InRange(bomb.transform.position.y, -3f, 3f);
        Assert.Equal(-10, bomb.GetComponent<Rigidbody2D>().velocity.x);

        coin = GameObject.Find("CoinGold(Clone)");
        // One frame lets the cleared flag take effect; after that the coin's x stays fixed for 0.5
        // s.
        Obstacle.canMove = false;
        Runtime.Frame();
        var stopped = coin.transform.position.x;
        Runtime.Run(0.5f);
        Assert.Equal(stopped, coin.transform.position.x);
    }

    [Fact]
    public void Background_scrolls_with_game_time_until_the_flags_stop_it()
    {
        ToGame();
        Runtime.Run(1);
        var material = Find<Renderer>("Background").material;
        // The texture offset equals game time × 0.5, and Probascroll has moved past x 0.8 within
        // the first second.
        Assert.Equal(Time.time * 0.5f, material.mainTextureOffset.x, 4);
        var probe = GameObject.Find("Probascroll").transform;
        Assert.True(probe.position.x > 0.8f);

        // One frame lets the cleared flags take effect; after that the offset and the probe's x
        // stay fixed for a second.
        Scroll.canMove = Probascroll.canMove = false;
        Runtime.Frame();
        var offset = material.mainTextureOffset.x;
        var x = probe.position.x;
        Runtime.Run(1);
        Assert.Equal(offset, material.mainTextureOffset.x);
        Assert.Equal(x, probe.position.x);
    }
}
