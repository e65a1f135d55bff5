// The engine's part for the game's scripts: lays out a small level, starts the chosen wave, steps frames,
// feeds the input typed on stdin, one command a line, and prints what happens.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Engine.log = s => { if (!s.StartsWith("removed ") || !s.EndsWith("(Clone)")) Console.WriteLine("[" + Time.time.ToString("0.00") + "] " + s); };
Level.Build(args.Length > 0 ? int.Parse(args[0]) : 1, args.Contains("phone"));
Console.WriteLine(Level.Status());
for (string line; (line = Console.ReadLine()) != null;)
{
    try
    {
        Level.Command(line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("commands: wait S | fire S | touch X Y S | look DX DY | walk S | esc | hand NAME [N] | sound ON|OFF");
    }
    Console.WriteLine(Level.Status());
}

public static class Level
{
    public const float frame = 0.05f;
    public static PlayerCtrl player;

    static GameObject Place(string name, float x, float z, float radius = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, 0, z);
        if (radius > 0) o.AddComponent<Collider>().radius = radius;
        return o;
    }

    // Five zombies of one tag at a spawn point 10 m from the wave's position, at an angle in degrees.
    static GameObject[] Zombies(string array, string tag, Transform wavePosition, double angle)
    {
        GameObject[] zombies = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject z = Place("Z" + array + "." + i, wavePosition.position.x + (float)(10 * Math.Sin(angle * Math.PI / 180)), wavePosition.position.z + (float)(10 * Math.Cos(angle * Math.PI / 180)), 0.5f);
            z.tag = tag;
            z.activeSelf = false;
            z.AddComponent<ZombiCtrlScript>().player = player.transform;
            z.AddComponent<Rigidbody>();
            Animation anim = z.AddComponent<Animation>();
            anim["Walk"].length = anim["Attack"].length = float.PositiveInfinity;
            zombies[i] = z;
        }
        return zombies;
    }

    public static PlayerCtrl Build(int wave, bool phone)
    {
        Engine.Reset();
        Application.platform = phone ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
        Screen.width = 1920;
        Screen.height = 1080;
        PlayerPrefs.SetString("SoundOnOff", "ON");
        PlayerCtrl.wave1 = wave == 1;
        PlayerCtrl.wave2 = wave == 2;
        PlayerCtrl.wave3 = wave == 3;
        PlayerCtrl.wave4 = wave == 4;
        PlayerCtrl.life = 100;
        PlayerCtrl.score = 0;
        PlayerCtrl.noOfShoot = 0;
        PlayerCtrl.isAttack = PlayerCtrl.screen_Paused = PlayerCtrl.missionScreenPaused = false;
        AdsManager.interstitials = 0;
        AdsManager.bannerShown = false;

        GameObject me = Place("player", 0, 0, 0.5f);
        me.AddComponent<AudioSource>();
        Animation arms = me.AddComponent<Animation>();
        arms["Arms Idle"].length = float.PositiveInfinity;
        arms["Arms Shoot"].length = 0.2f;
        me.AddComponent<Camera>();
        me.AddComponent<FPSCamCtrl>();
        player = me.AddComponent<PlayerCtrl>();
        player.player = me;
        player.gun = Place("gun", 0, 0);
        Animation gun = player.gun.AddComponent<Animation>();
        gun["Fire"].length = 0.15f;
        gun["Reload"].length = 3;
        player.gunPosition = player.gun.transform;
        player.oldPosition = Place("oldPosition", 0, 0).transform;
        player.newPosition = Place("newPosition", 100, 0).transform;
        player.blood = Place("blood", 0, 0).transform;
        player.endBlood = Place("endBlood", 0, 0).transform;
        player.prefabShoot = Place("muzzleFlash", 0, 0).transform;
        player.prefabBloodShoot = Place("bloodShoot", 0, 0).transform;
        player.prefabDustShoot = Place("dustShoot", 0, 0).transform;
        player.prefabMetalShoot = Place("metalShoot", 0, 0).transform;
        Place("car", 8, 6, 1.5f).tag = "car";
        Place("wall", 50, 150, 100);

        player.walkStep = new AudioClip { name = "walkStep", length = 0.5f };
        player.weaponShoot = new AudioClip { name = "weaponShoot" };
        player.weaponReload = new AudioClip { name = "weaponReload" };
        player.metalShoot = new AudioClip { name = "metalShoot" };
        player.burinigFire = new AudioClip { name = "burningFire" };
        player.gskin = new GUISkin { customStyles = new GUIStyle[3] };
        player.healthBar = new Texture { name = "healthBar" };
        player.health = new Texture { name = "health" };
        player.scoreBar = new Texture { name = "scoreBar" };
        player.injuredImage = new Texture { name = "injuredImage" };
        player.missonFailed = Place("missionFailed", 0, 0);
        player.missionComplete = Place("missionComplete", 0, 0);
        player.pauseOption = Place("pauseMenu", 0, 0);
        player.missonFailed.activeSelf = player.missionComplete.activeSelf = player.pauseOption.activeSelf = false;
        player.fireButton = Place("fireButton", 0, 0);
        player.pauseButton = Place("pauseButton", 0, 0);

        GameObject fader = Place("fader", 0, 0);
        player.fadeIn1 = fader.AddComponent<Fade_In_Script1>();
        player.fadeIn2 = fader.AddComponent<Fade_In_Script2>();
        player.fadeIn3 = fader.AddComponent<Fade_In_Script3>();
        player.fadeIn4 = fader.AddComponent<Fade_In_Script4>();
        Fade_In_Script1[] fades = { player.fadeIn1, player.fadeIn2, player.fadeIn3, player.fadeIn4 };
        for (int i = 0; i < 4; i++)
        {
            fades[i].fadeTexture = new Texture { name = "fade" + (i + 1) };
            fades[i].enabled = false;
        }

        Transform old = player.oldPosition, next = player.newPosition;
        player.zombieArr1 = Zombies("1", "Zombi-1", old, 0);
        player.zombieArr2 = Zombies("2", "Zombi-2", old, 25);
        player.zombieArr3 = Zombies("3", "Zombi-3", old, -20);
        player.zombieArr4 = Zombies("4", "Zombi-1", old, 0);
        player.zombieArr5 = Zombies("5", "Zombi-2", old, 25);
        player.zombieArr6 = Zombies("6", "Zombi-3", old, -20);
        player.zombieArr8 = Zombies("8", "Zombi-5", old, 50);
        player.zombieArr10 = Zombies("10", "Zombi-10", next, 0);
        player.zombieArr11 = Zombies("11", "Zombi-11", next, 25);
        player.zombieArr12 = Zombies("12", "Zombi-12", next, -20);
        player.zombieArr13 = Zombies("13", "Zombi-13", next, -45);
        player.zombieArr14 = Zombies("14", "Zombi-14", next, 0);
        player.zombieArr15 = Zombies("15", "Zombi-15", next, 25);
        player.zombieArr16 = Zombies("16", "Zombi-16", next, -20);
        player.zombieArr17 = Zombies("17", "Zombi-17", next, -45);
        player.zombieArr18 = Zombies("18", "Zombi-18", next, -70);
        Engine.Step(0);
        return player;
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Max(1, Math.Round(seconds / frame)); i++) Engine.Step(frame);
    }

    public static void Command(string line)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Arg(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
        switch (a.Length > 0 ? a[0] : "")
        {
            case "wait":
                Run(Arg(1));
                break;
            case "fire":
                Input.mouseButtons[0] = true;
                Run(Arg(1));
                Input.mouseButtons[0] = false;
                break;
            case "touch":
                Input.touches = new[] { new Touch { position = new Vector2(Arg(1), Arg(2)) } };
                Run(Arg(3));
                Input.touches = new Touch[0];
                break;
            case "look":
                Input.axes["Mouse X"] = Arg(1);
                Input.axes["Mouse Y"] = Arg(2);
                Run(frame);
                Input.axes.Clear();
                break;
            case "walk":
                Input.axes["Vertical"] = 1;
                Run(Arg(1));
                Input.axes.Clear();
                break;
            case "esc":
                Input.keysDown.Add(KeyCode.Escape);
                Run(frame);
                Input.keysDown.Clear();
                break;
            case "hand":
                Collider hand = new GameObject(a[1]) { activeSelf = false }.AddComponent<Collider>();
                for (int i = 0; i < (a.Length > 2 ? Arg(2) : 1); i++) player.gameObject.SendMessage("OnTriggerEnter", hand);
                Run(frame);
                break;
            case "sound":
                PlayerPrefs.SetString("SoundOnOff", a[1]);
                Run(frame);
                break;
            default:
                throw new FormatException();
        }
    }

    public static string Status()
    {
        string wave = PlayerCtrl.wave1 ? "1" : PlayerCtrl.wave2 ? "2" : PlayerCtrl.wave3 ? "3" : PlayerCtrl.wave4 ? "4" : "-";
        GameObject[] panels = { player.missonFailed, player.missionComplete, player.pauseOption, player.fireButton, player.pauseButton };
        Transform view = Camera.main.transform;
        string aim = Physics.Raycast(view.position, view.forward, out RaycastHit hit) ? hit.transform.name : "nothing";
        string hud = string.Join(" ", GUI.drawn.Select(d => d.name.StartsWith("\"") ? d.name : d.name + "(" + d.rect.width.ToString("0") + (d.alpha < 1 ? " a" + d.alpha.ToString("0.00") : "") + ")"));
        return "wave " + wave + " life " + PlayerCtrl.life + " score " + PlayerCtrl.score + " alive " + PlayerCtrl.aliveZombie + "/" + PlayerCtrl.totalZombie
            + " shots " + PlayerCtrl.noOfShoot + " timeScale " + Time.timeScale + " volume " + AudioListener.volume + " on [" + string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name))
            + "] view " + view.rotation.eulerAngles.y.ToString("0.#") + " " + (-view.rotation.eulerAngles.x).ToString("0.#") + " aim " + aim + " | HUD " + hud;
    }
}
