using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scenes that the editor's scene files would hold, registers them
/// with the stand-in's scene loader, and runs the commands that take the player's input.
/// </summary>
public static class Example
{
    /// <summary>
    /// Room order sets both the music index and the door layout: room i sits at camera x 20 i, so
    /// Rooms[4] and Rooms[5] make the CottonToMom door that Level looks up.
    /// </summary>
    private static readonly string[] Rooms = { "Home", "Bella", "Cookie", "Bear", "Cotton", "Mom" };
    private static Action<string> output;

    /// <summary>
    /// Loads the menu, scene 0, and sends every log line to log.
    /// </summary>
    public static void Start(Action<string> log)
    {
        output = log;
        // The order here is the build index: SceneManager.LoadScene(1) builds Intro and
        // LoadScene(2) builds Level.
        Engine.Begin(log, Menu, Intro, Level);
    }

    /// <summary>
    /// Runs one command: hold, release, press, wait, click, touch or show.
    /// </summary>
    public static void Do(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm; a missing argument throws an
        // index error, which the caller reports.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "hold":
                // Key names match without regard to case, so "hold a" holds KeyCode.A; a key that
                // is already held keeps the step in which it was first held.
                Input.Hold(Enum.Parse<KeyCode>(w[1], true));
                break;
            case "release":
                Input.Release(Enum.Parse<KeyCode>(w[1], true));
                break;
            // The key is held before the step so that the step sees it. Hold records the current
            // step count, and GetKeyDown is true only while Steps still equals it. So press gives
            // exactly one step with the key down.
            case "press":
                Input.Hold(Enum.Parse<KeyCode>(w[1], true));
                Engine.Step();
                Input.Release(Enum.Parse<KeyCode>(w[1], true));
                break;
            case "wait":
                // Seconds become a count of steps, rounded, and are parsed in the invariant
                // culture so "0.5" reads the same everywhere. The loop stops early once the game
                // quits.
                for (var i = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) / Time.deltaTime); i > 0 && !Engine.Quit; i--)
                    Engine.Step();
                break;
            case "click":
                // Every script of the object that has a method of this name runs it with no
                // arguments; if no script has it, nothing happens.
                Find(w[1]).SendMessage(w[2]);
                break;
            case "touch":
                Touch(Find(w[1]), Find(w[2]));
                break;
            case "show":
                output(Show(Find(w[1])));
                break;
            default:
                output("unknown command: " + w[0]);
                break;
        }
    }

    /// <summary>
    /// Only objects in the loaded scene are found, so prefabs, and objects removed at the end of an
    /// earlier step, throw here.
    /// </summary>
    private static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("no object named " + name);

    /// <summary>
    /// A and B meet, and get the messages that the engine would send them.
    /// </summary>
    private static void Touch(GameObject a, GameObject b)
    {
        Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
        // The trigger test comes first, so touching a door gives trigger messages even if the
        // other object carries particles. An object with no collider counts as not a trigger.
        if (colliderA?.isTrigger == true || colliderB?.isTrigger == true)
        {
            a.SendMessage("OnTriggerEnter2D", colliderB);
            b.SendMessage("OnTriggerEnter2D", colliderA);
        }
        else if (b.GetComponent<ParticleSystem>() != null)
        {
            // Only the first object hears of the particles, and only when the particle system is
            // on the second, so the command is "touch Player CookiePS", not the reverse.
            a.SendMessage("OnParticleCollision", b);
        }
        else
        {
            // Each side gets a collision built around the other's collider, so its transform is
            // the other object's.
            a.SendMessage("OnCollisionEnter2D", new Collision2D(colliderB));
            b.SendMessage("OnCollisionEnter2D", new Collision2D(colliderA));
        }
    }

    private static string Show(GameObject go)
    {
        var text = $"{go.name} {go.transform.position} {(go.activeSelf ? "active" : "inactive")}";
        // Public fields inherited from engine types are included, so each script shows e.g.
        // "Movement.enabled=True". Only int, float and bool fields are listed, formatted in the
        // invariant culture.
        foreach (var script in go.GetComponents<MonoBehaviour>())
            foreach (var field in script.GetType().GetFields())
                if (field.FieldType == typeof(int) || field.FieldType == typeof(float) || field.FieldType == typeof(bool))
                    text += FormattableString.Invariant($" {script.GetType().Name}.{field.Name}={field.GetValue(script)}");
        return text;
    }

    /// <summary>
    /// Each sound is a scene object of its own, so it can be found and shown by name, e.g.
    /// JumpSound.
    /// </summary>
    private static AudioSource Sound(string name) => new GameObject(name).Add(new AudioSource());

    private static Animator Anim(GameObject go, string defaultState, params (string name, float delay, string method)[] events)
    {
        // A non-null default state plays once, when the object first becomes active; with null,
        // nothing plays until a script calls Play or SetBool. Each event runs its method on this
        // object's own scripts after the delay.
        var anim = go.Add(new Animator { defaultState = defaultState });
        foreach (var e in events) anim.On(e.name, e.delay, e.method);
        return anim;
    }

    /// <summary>
    /// An object with a sprite, a body and a collider, tagged Enemy unless told otherwise.
    /// </summary>
    private static GameObject Body(string name, float x, float y, string tag = "Enemy", bool prefab = false)
    {
        // A prefab is kept out of the scene: it is never stepped or found, only cloned by
        // Instantiate.
        var go = new GameObject(name, x, y, prefab) { tag = tag };
        go.Add(new SpriteRenderer());
        go.Add(new Rigidbody2D());
        go.Add(new Collider2D());
        return go;
    }

    private static SpriteRenderer SR(GameObject go) => go.GetComponent<SpriteRenderer>();

    private static Rigidbody2D RB(GameObject go) => go.GetComponent<Rigidbody2D>();

    private static GameObject AddPlane(string name, float x, float y, GameObject bomb, bool active)
    {
        var plane = Body(name, x, y);
        // This sets the flag directly rather than through SetActive, so no log line is written; an
        // inactive plane's scripts wake in the first step after it is activated.
        plane.activeSelf = active;
        // The patrol range reaches five units either side of the start, so BellaPlane at 20 moves
        // between 15 and 25.
        plane.Add(new Plane { SR = SR(plane), Bomb = bomb, DropBomb = Sound(name + "DropBomb"), MaxXPosition = x + 5, MinXPosition = x - 5, MovementSpeed = 2, rb = RB(plane), Left = true });
        return plane;
    }

    private static void Menu()
    {
        // F starts inactive, so its animator has not woken; the fade, and StartG one second later,
        // begin only after something activates F.
        var f = new GameObject("F") { activeSelf = false };
        f.Add(new StartGame());
        Anim(f, "FadeToIntro", ("FadeToIntro", 1, "StartG"));
        new GameObject("MainMenu").Add(new MainMenu { F = f, Main = new GameObject("Main"), Credit = new GameObject("Credit") { activeSelf = false }, Button = Sound("ButtonClick") });
    }

    private static void Intro()
    {
        var intro = new GameObject("IntroComic");
        intro.Add(new StartAll());
        // IntroComic is active, so building the scene plays the state at once, and StartG follows
        // five game seconds later.
        Anim(intro, "IntroComic", ("IntroComic", 5, "StartG"));
    }

    /// <summary>
    /// The level: six rooms 20 units apart along x, each with its camera position at (20 i, 0).
    /// </summary>
    private static void Level()
    {
        // Camera.main is the first active object that has a Camera, and Renderer.isVisible
        // measures against it.
        var camera = new GameObject("Camera");
        camera.Add(new Camera());
        var listener = camera.Add(new AudioListener());
        var fadeIn = new GameObject("FadeIn");
        fadeIn.Add(new FadeInDisable());
        Anim(fadeIn, "FadeIn", ("FadeIn", 1, "Disable"));
        var fade = new GameObject("Fade");
        var switchFinished = fade.Add(new SwitchFinished());
        // One fade animator serves every door. Its SwitchRoom event goes to the Fade object's
        // scripts, where SwitchFinished sits, not to the door that started the fade.
        var fadeAnim = Anim(fade, null, ("FadeBetweenRooms", 0.5f, "SwitchRoom"));
        // Ground and Pit are bare colliders; with no collision detection, contact with them comes
        // only from the touch command.
        new GameObject("Ground", 0, -4) { tag = "Ground" }.Add(new Collider2D());
        new GameObject("Pit", 3, -6) { tag = "Pit" }.Add(new Collider2D());

        var player = Body("Player", -5, -3, "Player");
        var move = player.Add(new Movement { rb = RB(player), MovementSpeed = 5, JumpForce = 300, SR = SR(player), IsTouchingGround = true, JumpSF = Sound("JumpSound"), anim = player.Add(new Animator()) });
        var bar = new GameObject("InkBar");
        var gunBar = bar.Add(new WaterGunBar { WaterBar = bar.Add(new Image()), waterBarFillRate = 0.02f });
        // The Shot animator sits on InkBar, so its ReturnToIdle goes to the bar's scripts, not the
        // player's.
        player.Add(new Abillities { GunWater = Ink("GunWater"), LeftGunWater = Ink("LeftGunWater"), InkGunFire = Sound("InkGunFire"), WGB = gunBar, anim = Anim(bar, null, ("Shot", 0.3f, "ReturnToIdle")) });
        var hearts = new Animator[3];
        for (var i = 0; i < hearts.Length; i++)
        {
            var heart = new GameObject("Heart" + i);
            heart.Add(new SpriteRenderer());
            hearts[i] = heart.Add(new Animator());
        }

        // GameOver and PlayerHealthManagement point at each other, so GameOver is made first and
        // its PHM is set on the next line. PlayerX and PlayerY match the player's start at (-5,
        // -3).
        var gameOver = player.Add(new GameOver { player = player, PlayerX = -5, PlayerY = -3, s = new Sprite() });
        gameOver.PHM = player.Add(new PlayerHealthManagement { Hearts = hearts, Hurt = Sound("HurtSound"), Died = Sound("DiedSound"), GameOver = Sound("GameOverSound"), PitFull = Sound("PitSound"), GO = gameOver });

        // Home: FootSoldier, Finger and Jack.
        var soldier = Body("FootSoldier", 4, -3);
        soldier.Add(new FootSoldier { SR = SR(soldier), Player = player, rb = RB(soldier), anim = Anim(soldier, null, ("CookieSnailDie", 0.5f, "Destroy")), StartDistance = 5, MovementSpeed = 2, Moveing = Sound("FootSoldierWalk"), Die = Sound("FootSoldierDie") });
        var finger = Body("Finger", -2, 3);
        finger.Add(new Finger { Player = player, Speed = 2, DistanceToAttack = 1.5f, anim = Anim(finger, null, ("FingerAttack", 0.5f, "ReturnToNormal"), ("FingerDeath", 0.5f, "Destroy")), Die = Sound("FingerDie"), SR = SR(finger), rb = RB(finger) });
        var jack = Body("Jack", 6, -3);
        jack.Add(new Jack { forceF = 10, anim = Anim(jack, null, ("JackIdle", 1, "ReturnToBox"), ("JackDeath", 0.5f, "Destroy")), s = new Sprite(), SR = SR(jack), rb = RB(jack), Die = Sound("JackDie"), Spring = Sound("JackSpring") });

        // Bella's room: Bella, CookieShooter aimed by CookieFollowPlayer, and a Plane.
        var bomb = Body("Bomb", 0, 0, prefab: true);
        var bellaBomb = Body("BellaBomb", 0, 0, prefab: true);
        var bella = Body("Bella", 24, -3);
        Anim(bella, null, ("BalerineDeath", 0.5f, "Destroy"));
        bella.Add(new Bella { ForceAdded = 5, Bomb = bellaBomb, MaxInterval = 3, MinInterval = 2, Die = Sound("BellaDie"), Bombs = Sound("BellaBombs") });
        var shooter = Body("CookieShooter", 26, 2);
        // The shots live on their own Enemy-tagged object that holds the particle system, so
        // touching it takes the particle branch of Touch.
        var shots = new GameObject("CookiePS", 26, 2) { tag = "Enemy" };
        shooter.Add(new CookieShooter { PS = shots.Add(new ParticleSystem()), ShotRate = 2, Shoots = Sound("CookieShooterShoots"), Die = Sound("CookieShooterDie"), anim = Anim(shooter, null, ("IsShooting", 0.5f, "GoToIdle"), ("CookieShooterDeath", 0.5f, "Destroy")) });
        shooter.Add(new CookieFollowPlayer { player = player, PS = shots });
        AddPlane("BellaPlane", 20, 4, bomb, true);

        // The bosses, each in a room of its own.
        var cherry = Body("Cherry", 0, 0, prefab: true);
        cherry.Add(new Cherry { movementspeed = 4 });
        var cookie = Body("CookieBoss", 44, -2);
        // After the CookieBoss comic the player goes to 56 and the camera to 60, the room of index
        // 3.
        var cookieBoss = cookie.Add(new CookieBoss { anim = Anim(cookie, null, ("ChocoAttack", 0.5f, "ResetBool"), ("CherryAttack", 0.5f, "ResetBool"), ("CookieManDied", 1, "Destroy")), choco = Body("Chocolate", 0, 0, prefab: true), Cherry = cherry, MinTimeBetweenAttacks = 1, MaxTimeBetweenAttacks = 3, StartComic = Comic("CookieBoss", 56, 60), ThrowCherry = Sound("ThrowCherry"), ThrowChoco = Sound("ThrowChoco"), Die = Sound("CookieBossDie") });
        var teddy = Body("Bear", 66, -3);
        // Bear patrols x 55 to 66, and both of its planes start inactive. After its comic the
        // player lands at 76 and the camera at 80.
        var bear = teddy.Add(new Bear { anim = Anim(teddy, null, ("TeddySummonPlane", 1, "Summon"), ("TeddyDeath", 1, "Destroy")), MinXposition = 55, MaxXposition = 66, Plane = AddPlane("Plane", 60, 4, bomb, false), Plane2 = AddPlane("Plane2", 62, 3, bomb, false), Player = player, runSpeed = 4, SR = SR(teddy), StartComic = Comic("Bear", 76, 80), rb = RB(teddy), Die = Sound("BearDie") });
        var cotton = Body("Cotton", 86, -3);
        // Cotton's comic keeps the camera at 80, in Cotton's own room, and moves the player to 84.
        var cottonBoss = cotton.Add(new Cotton { anim = Anim(cotton, null, ("CottonDeath", 1, "Destroy")), MinXposition = 75, MaxXposition = 86, StartComic = Comic("Cotton", 84, 80), runSpeed = 8, rb = RB(cotton), Die = Sound("CottonDie") });
        var thrownHeart = Body("ThrownHeart", 0, 0, prefab: true);
        thrownHeart.Add(new Hearrts());
        var mom = Body("Mom", 105, -2);
        var momComic = Comic("Mom", 96, 100);
        // The endings are held by the Mom comic's page object, the one that ComicEnd sits on, not
        // by its fade object.
        momComic.GetComponent<StartComic>().Comic.Add(new FinalDesition { Familiy = new GameObject("FamilyEnding") { activeSelf = false }, memories = new GameObject("MemoriesEnding") { activeSelf = false } });
        mom.Add(new Mom { anim = Anim(mom, null, ("MomThrow", 0.5f, "ResetBool"), ("MomDeath", 1, "Destroy")), Heart = thrownHeart, StartComic = momComic, MinTimeBetweenAttacks = 1, MaxTimeBetweenAttacks = 2, ForceAdded = 5, Die = Sound("MomDie") });

        // Doors both ways between neighbouring rooms; the one into Mom's room leads to the final comic.
        var music = new AudioSource[Rooms.Length];
        for (var i = 0; i < Rooms.Length; i++)
        {
            music[i] = Sound(Rooms[i] + "Music");
            // Only Home's track starts audible and playing; the others wait at volume 0.
            music[i].volume = i == 0 ? 1 : 0;
        }

        music[0].Play();
        var final = Sound("FinalMusic");
        final.volume = 0;
        for (var i = 0; i + 1 < Rooms.Length; i++)
        {
            // For i = 0: HomeToBella stands at 6 and sends the player to 16 and the camera to 20.
            // BellaToHome stands at 14 and sends them to 4 and 0. Each arrival point is two units
            // past the return door.
            var there = Door(Rooms[i] + "To" + Rooms[i + 1], 20 * i + 6, 20 * (i + 1) - 4, 20 * (i + 1), music[i], music[i + 1]);
            var back = Door(Rooms[i + 1] + "To" + Rooms[i], 20 * (i + 1) - 6, 20 * i + 4, 20 * i, music[i + 1], music[i]);
            there.RC = back;
            back.RC = there;
        }

        // This must follow the loop, since Find sees only objects already in the scene. The last
        // door also gets the three bosses and the final comic.
        var toMom = Find("CottonToMom").GetComponent<RoomChanger>();
        toMom.CB = cookieBoss;
        toMom.B = bear;
        toMom.C = cottonBoss;
        toMom.StartComic = Comic("Final", 96, 100);
        toMom.Final = final;

        ParticleSystem Ink(string name) => new GameObject(name) { tag = "Ink" }.Add(new ParticleSystem());

        RoomChanger Door(string name, float x, float playerX, float cameraX, AudioSource here, AudioSource next)
        {
            // Doors stand at y -3, the player's height, and are triggers, so touching one sends
            // OnTriggerEnter2D.
            var door = new GameObject(name, x, -3);
            door.Add(new Collider2D { isTrigger = true });
            return door.Add(new RoomChanger { PlayerXposition = playerX, CameraXposition = cameraX, PlayerYposition = -3, HomeMusic = here, CookieMusic = next, Player = player, anim = fadeAnim, SF = switchFinished, M = move });
        }

        // A boss's StartComic, inactive, whose fade loads the comic; J after the comic takes the
        // player on to (playerX, -3) and the camera to (cameraX, 0).
        GameObject Comic(string name, float playerX, float cameraX)
        {
            // The pages play ComicPages only when first activated, and comicEnded runs two seconds
            // later. A ComicClose then calls BossRoom after half a second. Activating the pages
            // again does not replay them, since a component wakes only once.
            var comic = new GameObject(name + "Comic") { activeSelf = false };
            comic.Add(new ComicEnd { anim = Anim(comic, "ComicPages", ("ComicPages", 2, "comicEnded"), ("ComicClose", 0.5f, "BossRoom")), Player = player, PlayerX = playerX, PlayerY = -3, CameraX = cameraX, AL = listener, Name = "ComicClose" });
            var start = new GameObject(name + "StartComic") { activeSelf = false };
            start.Add(new StartComic { Comic = comic, AL = listener });
            // Activating the returned start object plays ComicFadeIn, and LoadComic runs one
            // second later.
            Anim(start, "ComicFadeIn", ("ComicFadeIn", 1, "LoadComic"));
            return start;
        }
    }
}
