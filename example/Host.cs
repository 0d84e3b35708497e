// The engine's part of starting the game: builds scenes 0 to 4 in code and runs typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static void Begin()
    {
        Engine.Reset();
        Engine.scenes[0] = () => Go("MMrestrict").AddComponent<MMrestrict>();
        Engine.scenes[1] = Menu;
        Engine.scenes[2] = Lesson;
        Engine.scenes[3] = () => Climb(false);
        Engine.scenes[4] = () => Climb(true);
        // Loads scene 0, whose MMrestrict hands over to the menu, and starts the menu.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Engine.Run(0.06f);
    }

    public static void Do(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a[0])
            {
                case "wait":
                    Engine.Run(float.Parse(a[1]));
                    break;
                case "hold":
                    Input.keys.Add(a[1]);
                    Engine.Run(float.Parse(a[2]));
                    Input.keys.Remove(a[1]);
                    break;
                case "touch":
                    Input.touches.Add(new Touch { position = new Vector2(float.Parse(a[1]), float.Parse(a[2])) });
                    Engine.Run(float.Parse(a[3]));
                    Input.touches.Clear();
                    break;
                case "click":
                    var m = a[1].Split('.');
                    var c = Engine.Behaviours().First(b => b.enabled && b.GetType().Name == m[0]);
                    c.GetType().GetMethod(m[1]).Invoke(c, a.Length > 2 ? new object[] { int.Parse(a[2]) } : null);
                    break;
                case "toggle":
                    var toggle = GameObject.Find(a[1]);
                    EventSystem.current.currentSelectedGameObject = toggle;
                    toggle.GetComponent<Toggle>().isOn ^= true;
                    break;
                case "show":
                    foreach (var g in Engine.Active())
                        Console.WriteLine(g.GetComponent<Text>() is Text t && t.enabled ? g.name + ": " + t.text : g.name);
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("can't read: " + line + " (" + e.GetBaseException().Message + ")");
        }
    }

    static GameObject Go(string name, GameObject parent = null, string tag = "Untagged", bool on = true, float x = 0, float y = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y, 0);
        g.SetActive(on);
        return g;
    }

    static GameObject Label(string name, GameObject parent = null, bool on = true)
    {
        var g = Go(name, parent, on: on);
        g.AddComponent<Text>();
        return g;
    }

    static Collider2D Wall(GameObject g, float width, float height)
    {
        var c = g.AddComponent<Collider2D>();
        c.size = new Vector2(width, height);
        return c;
    }

    // Sound of every scene from 1 on; the clips are blank placeholders with a name.
    static void Common()
    {
        Go("Audio", tag: "Audio").AddComponent<AudioMaster>().Music = Enumerable.Range(0, 10)
            .Select(i => new AudioClip(i == 5 ? "death" : i == 7 ? "tap" : i == 9 ? "gift" : "clip" + i)).ToArray();
        Go("TapMaster").AddComponent<AudioSource>();
    }

    static void Menu()
    {
        Common();
        Go("AudioManager").AddComponent<MuteMaster>();
        var scene = Go("ChangeScene").AddComponent<ChangeScene>();
        Go("Mute").AddComponent<Toggle>().onValueChanged.AddListener(on => scene.Mute());
        var gift = Go("GiftMenu", on: false);
        var noConnection = Go("NoConnection", on: false);
        var giftMaster = Go("GiftMaster").AddComponent<GiftMaster>();
        giftMaster.vrime = Label("Time");
        giftMaster.money = Label("Coins", gift);
        giftMaster.anima = gift;
        giftMaster.InternetError = noConnection;
        var confirm = Go("VideoConfirm", on: false);
        confirm.AddComponent<VideoConfirm>().VideoConfirmObj = confirm;
        var giftReturn = Go("DailyGiftReturn").AddComponent<DailyGiftReturn>();
        giftReturn.GiftMenu = gift;
        giftReturn.VideoConfirmPanel = confirm;
        giftReturn.NoVConection = noConnection;
        giftReturn.Adder = Engine.Prefab("AdMob");
        giftReturn.Adder.AddComponent<AdMob>();
        Go("Info").AddComponent<whatisthis>().Panel = Go("InfoPanel", on: false);
        var inventory = Go("InventoryMaster").AddComponent<InventoryMaster>();
        foreach (var name in new[] { "0", "A0", "A1" })
            Go(name, tag: "Equip").AddComponent<Toggle>().onValueChanged.AddListener(on => inventory.Select());
        foreach (var name in new[] { "1", "T0", "T1" })
            Go(name, tag: "TEquip").AddComponent<Toggle>().onValueChanged.AddListener(on => inventory.T_Select());
    }

    static void Back()
    {
        var g = Go("ChangeScene");
        g.AddComponent<ChangeScene>();
        g.AddComponent<LastScene>().Lastscene = 1;
    }

    static void Lesson()
    {
        Common();
        var t = Go("Tutorial").AddComponent<Tutorial>();
        t.Movement = Go("Movement");
        t.Livo = Go("Livo", t.Movement);
        t.Desno = Go("Desno", t.Movement, on: false);
        t.GoodPickUps = Go("GoodPickUps", on: false);
        t.BadPickUps = Go("BadPickUps", on: false);
        t.OtherPickUps = Go("OtherPickUps", on: false);
        (t.DashedL = Go("DashedL")).AddComponent<Image>();
        (t.DashedR = Go("DashedR")).AddComponent<Image>();
        Back();
    }

    // Scene 3, the endless climb, or 4, the challenge.
    static void Climb(bool challenge)
    {
        Common();
        var player = Go("Player", tag: "Player");
        var rb = player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        Wall(player, 1, 1);
        player.AddComponent<AudioSource>();
        var score = Label("Score");
        score.GetComponent<Text>().text = "0";
        var count = Label("Countdown", on: false);
        count.AddComponent<countdown>().CountDownText = count.GetComponent<Text>();
        var auth = Go("SceneManager").AddComponent<Authentication>();
        auth.Player = player;
        auth.LeaderboardID = "leaderboard";
        var camera = Go("Main Camera");
        camera.AddComponent<GetOuttaTheWay>().Player = player;
        var light = Go("Light");
        light.AddComponent<SpriteRenderer>();
        var mng = Go("mng");
        var click = challenge ? mng.AddComponent<C_Click>() : mng.AddComponent<Click>();
        var gm = Go("GameMaster", tag: "gm").AddComponent<GameMaster>();
        gm.mng = mng;
        gm.Player = player;
        gm.Light = light;
        gm.MainParticle = Go("MainParticle");
        gm.DeathParticles = Engine.Prefab("DeathParticles");
        click.Gm = gm.gameObject;
        click.Camera = camera;
        click.menu = Go("PauseMenu", on: false);
        click.Highscore = Label("Highscore", click.menu);
        click.deathmenu = Go("DeathMenu", on: false);
        click.deathmenu.AddComponent<Animator>().enabled = false;
        click.Highscoree = Label("DeathHighscore", click.deathmenu);
        click.Scoree = Label("DeathScore", click.deathmenu);
        click.pause = Go("PauseButton");
        click.Score = score;
        Wall(Go("WallL", tag: "wall", x: -4), 2, 100000);
        Wall(Go("WallR", tag: "wall", x: 4), 2, 100000);
        if (challenge)
        {
            var move = player.AddComponent<ChallengesMove>();
            move.rb = rb;
            move.VV = new Vector2(0, 10);
            move.VHR = new Vector2(10, 0);
            move.VHL = new Vector2(-10, 0);
            player.AddComponent<T_Speed>();
            Wall(Go("Block", tag: "wall", y: 100), 6, 1);
            Wall(Go("Speed", tag: "Trigger_Speed", y: 10), 1, 1).isTrigger = true;
        }
        else
        {
            var move = player.AddComponent<Move>();
            move.rb = rb;
            move.VV = new Vector2(0, 10);
            move.VHR = new Vector2(10, 0);
            move.VHL = new Vector2(-10, 0);
            move.AchevementIDScores = new[] { "score10", "score50", "score100" };
            move.scr = score;
            move.SceneManager = auth.gameObject;
            move.countdown = count;
            var spawner = Go("Spawner").AddComponent<Spawner>();
            spawner.Player = player;
            spawner.Obstacles = new[] { Block(-2), Block(2) };
            move.Spw = spawner.gameObject;
        }
        Back();
    }

    // An obstacle prefab that fills one side, so the middle lane stays open.
    static GameObject Block(float x)
    {
        var g = Engine.Prefab("Block");
        g.tag = "wall";
        g.transform.position = new Vector3(x, 0, 0);
        Wall(g, 2, 1);
        return g;
    }
}
