// The host's part: the game's four scenes, built in code with only the objects that the scripts look up or need.
// There is no art: renderers, materials and audio clips are blank placeholders.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each level is built in code: Register maps level numbers to builder methods, and Runtime.Load
/// calls a builder only after destroying the old scene's root objects, so a builder only creates
/// objects and never removes any.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Runtime.Register(0, Splash);
        Runtime.Register(1, Menu);
        Runtime.Register(2, Game);
        // Level 3 is a single object carrying the Loading script and nothing else.
        Runtime.Register(3, () => new GameObject("Loading").AddComponent<Loading>());
    }

    static void Splash()
    {
        // adCounter starts at 3. Only the splash level makes GlobalVariables and SoundManager.
        // Later levels can reach them only if DontDestroyOnLoad kept them, because Load destroys
        // every other root object.
        new GameObject("GlobalVariables").AddComponent<GlobalVariables>().adCounter = 3;
        var sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Each public AudioSource field of SoundManager gets its own AudioSource, with a clip
        // named after the field. The stub's Play then prints "play " plus that name: a field named
        // bgMusic prints "play bgMusic", which the tests count.
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
        {
            var source = sounds.gameObject.AddComponent<AudioSource>();
            source.clip = new AudioClip { name = field.Name };
            field.SetValue(sounds, source);
        }
    }

    static void Menu()
    {
        MainCamera(typeof(MainMenu));
        // Buttons are placed in world units. The camera at 0,0 maps these to screen points at 48
        // per unit from the centre 400,240. ButtonPlay at 0,0 is clicked at 400,240, the sound
        // button at -4,-3 at 208,96, the music button at 4,-3 at 592,96, and the privacy button at
        // 0,-4 at 400,48.
        Button("ButtonPlay", 0, 0, null);
        // Each Off icon is a child placed on its On button, with its renderer hidden and no
        // collider, so clicks always land on the On button; showing the icon is left to the menu
        // script.
        Off("ButtonSoundOff", Button("ButtonSoundOn", -4, -3, null));
        Off("ButtonMusicOff", Button("ButtonMusicOn", 4, -3, null));
        Button("ButtonPrivacyPolicy", 0, -4, null);
        // HiScore has only a TextMesh; each text set on it prints as "HiScore: " plus the text.
        Make("HiScore", 0, 3, null, typeof(TextMesh));
    }

    static void Game()
    {
        // The text holder and the game-over popup are children of the camera.
        var camera = MainCamera().transform;
        var texts = Make("TextHolder", 0, 0, camera).transform;
        foreach (var name in new[] { "LivesText", "ScoreText", "BestScoreText" })
            Make(name, 0, 0, texts, typeof(TextMesh));
        var popup = Make("GameOverPopup", 0, 0, camera);
        // The popup texts and ButtonHome sit under GameOverPopup/AnimationHolder/Popup. ButtonHome
        // at world 0,-2 is pressed at screen 400,144, because 240 - 2×48 = 144.
        var inner = Make("Popup", 0, 0, Make("AnimationHolder", 0, 0, popup.transform).transform).transform;
        Make("GameOverBestScoreText", 0, 0, inner, typeof(TextMesh));
        Make("GameOverHiScoreText", 0, 0, inner, typeof(TextMesh));
        Button("ButtonHome", 0, -2, inner);
        // Only the top of the popup is made inactive, but GameObject.Find checks the whole parent
        // chain, so nothing under it can be found until it is activated.
        popup.SetActive(false);

        // The inactive Explosion prefab never fires its own event. Each active copy sends
        // DestroyGameObject 0.5 s after the copy is made.
        var explosion = Prefab("Explosion", 0, 0, typeof(Collider2D), typeof(Explosion), typeof(Destroyer));
        Event(explosion, "DestroyGameObject", 0.5f);
        // The player starts at -5,0. The keyboard test expects speed 5 to move it 1 unit in 0.2 s
        // at axis 1 (-5 to -4), and expects the boundary to stop it at x 8.
        var player = Make("Player", -5, 0, null, typeof(Rigidbody2D), typeof(Collider2D), typeof(SpriteRenderer), typeof(Animator));
        player.tag = "Player";
        player.AddComponent<Player>().ExplosionGO = explosion;
        player.AddComponent<Coin7>();
        var movement = player.AddComponent<PlayerMovenment>();
        movement.speed = 5;
        movement.boundary = new Boundary { xMin = -8, xMax = 8, yMin = -6, yMax = 6 };
        // The background gets its own Material, so there is a mainTextureOffset for the scroll
        // script to change.
        Make("Background", 0, 0, null, typeof(Renderer), typeof(Scroll)).GetComponent<Renderer>().material = new Material();
        Make("Probascroll", 0, 0, null, typeof(Rigidbody2D), typeof(Probascroll));
        // LeftEdge is a 1 by 12 box at x -10, covering y -6 to 6. It has no Rigidbody2D, so it
        // triggers only against moving bodies.
        Make("LeftEdge", -10, 0, null, typeof(Collider2D), typeof(DestroyObstacles)).GetComponent<Collider2D>().size = new Vector2(1, 12);

        // Two shared popup prefabs: every coin refers to +100, and RibaLjubicasta refers to +500.
        var hundred = Popup("+100");
        var fiveHundred = Popup("+500");
        // Each spawner is a bare object named after its script type, which is how the tests find
        // it. Its rocks field gets the prefab meant for it.
        Spawner<GenerateRiba1>().rocks = Spawned("Riba11", "Untagged", typeof(Riba1));
        Spawner<GenerateRiba2>().rocks = Spawned("Riba2", "Untagged", typeof(Riba2));
        Spawner<GenerateRiba3>().rocks = Spawned("RibaZlatna", "Untagged", typeof(RibaZlatna));
        Spawner<GenerateRedCoinAll>().rocks = Spawned("Riba3", "Untagged", typeof(Riba3));
        Spawner<GenerateRiba5>().rocks = Spawned("Riba5", "Untagged", typeof(Riba5));
        var purple = Spawned("RibaLjubicasta", "Untagged", typeof(RibaLjubicasta));
        purple.AddComponent<addscore1>().FiveHundredPointsUI = fiveHundred;
        Spawner<GenerateRibaLjubicasta>().rocks = purple;
        Spawner<GenerateRibaNemo>().rocks = Spawned("RibaNemo", "Untagged", typeof(RibaNemo));
        Spawner<GenerateKornjaca4>().rocks = Spawned("Kornjaca4", "Untagged", typeof(Kornjaca5));
        Spawner<GenerateCoinGoldAll>().rocks = Coin("CoinGold", hundred);
        Spawner<GenerateBlueCoinAll>().rocks = Coin("CoinBlue", hundred);
        Spawner<GenerateCoinHorse1All>().rocks = Coin("CoinHorse1", hundred);
        Spawner<GenerateCoinHorse2All>().rocks = Coin("CoinHorse2", hundred);
        Spawner<GenerateQueenCoinAll>().rocks = Coin("CoinQueen", hundred);
        // Each Mehurici copy sends PlayBubbles to its scripts one second after it is made.
        var bubbles = Spawned("Mehurici", "Untagged", typeof(Mehurici), typeof(PlaySoundEvents));
        Event(bubbles, "PlayBubbles", 1);
        Spawner<GenerateMehurici>().rocks = bubbles;
        var bomb = Spawned("Bomb", "Untagged", typeof(Bombs));
        // One Bomb prefab is shared by all four bomb spawners, and one LayerB prefab by
        // GenerateLayerB and GenerateLayerC.
        Spawner<GenerateBomb>().rocks = bomb;
        Spawner<GenerateBomb2>().rocks = bomb;
        Spawner<GenerateBomb3>().rocks = bomb;
        Spawner<GenerateBomb4>().rocks = bomb;
        // Stena, LayerA and LayerB are tagged Environment, coins are tagged Coin, and every other
        // spawned thing stays Untagged.
        Spawner<GenerateRockall>().rocks = Spawned("Stena", "Environment", typeof(Obstacle));
        Spawner<GenerateLayerA>().rocks = Spawned("LayerA", "Environment", typeof(LayerAmoving));
        var layer = Spawned("LayerB", "Environment", typeof(LayerBmoving));
        Spawner<GenerateLayerB>().rocks = layer;
        Spawner<GenerateLayerC>().rocks = layer;
    }

    /// <summary>
    /// The parent is set before the position, and the stub keeps the world position when parenting.
    /// So x and y are always world coordinates, even under the camera at z -10, and every object
    /// made here lands at world z 0.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent, params Type[] parts)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        foreach (var part in parts)
            o.AddComponent(part);
        return o;
    }

    static GameObject MainCamera(params Type[] parts)
    {
        // Camera always comes first. The camera sits at z -10, in front of the buttons at z 0.
        var camera = Make("Main Camera", 0, 0, null, parts.Prepend(typeof(Camera)).ToArray());
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    static Transform Button(string name, float x, float y, Transform parent) =>
        Make(name, x, y, parent, typeof(Renderer), typeof(Collider)).transform;

    /// <summary>
    /// The off icon takes its On button's world position and becomes its child, so it moves with
    /// it.
    /// </summary>
    static void Off(string name, Transform on) =>
        Make(name, on.position.x, on.position.y, on, typeof(Renderer)).GetComponent<Renderer>().enabled = false;

    // A prefab is an inactive object that only fields refer to; Instantiate makes active copies.
    static GameObject Prefab(string name, float x, float y, params Type[] parts)
    {
        var o = Make(name, x, y, null, parts);
        o.SetActive(false);
        return o;
    }

    static GameObject Spawned(string name, string tag, params Type[] parts)
    {
        // Spawned prefabs wait inactive at 9,3. Rigidbody2D and Collider2D are added ahead of the
        // scripts, so each copy can move and take part in triggers.
        var o = Prefab(name, 9, 3, parts.Prepend(typeof(Collider2D)).Prepend(typeof(Rigidbody2D)).ToArray());
        o.tag = tag;
        return o;
    }

    static GameObject Coin(string name, GameObject popup)
    {
        // A coin is a spawned Obstacle tagged Coin, whose addscore points at the shared +100
        // popup.
        var coin = Spawned(name, "Coin", typeof(Obstacle));
        coin.AddComponent<addscore>().hundredPointsUI = popup;
        return coin;
    }

    static GameObject Popup(string name)
    {
        var popup = Prefab(name, 0, 0, typeof(TextMesh), typeof(Destroyer));
        Event(popup, "DestroyGameObject", 1);
        return popup;
    }

    /// <summary>
    /// The object's one Animator event: function goes to all of its scripts once it has existed
    /// time seconds of game time.
    /// </summary>
    static void Event(GameObject o, string function, float time)
    {
        var animator = o.AddComponent<Animator>();
        animator.eventFunction = function;
        animator.eventTime = time;
    }

    /// <summary>
    /// The spawner object's name is the short type name, for example GenerateBomb2.
    /// </summary>
    static T Spawner<T>() where T : Component => new GameObject(typeof(T).Name).AddComponent<T>();
}
