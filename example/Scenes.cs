using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the scenes built as the game's Inspector values would set them. Scene 0 is
/// the main menu, 1 the map "lvl", and the pose level is the seventh level after them.
/// </summary>
public static class Scenes
{
    public const int PoseLevel = 8;

    public static void Register()
    {
        Engine.AddLevel(0, "menu", MainMenu);
        Engine.AddLevel(1, "lvl", Map);
        Engine.AddLevel(PoseLevel, "poses", Poses);
    }

    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true) where T : Component, new()
    {
        return Obj(name, parent, x, y, tag, active).AddComponent<T>();
    }

    public static Sprite[] Sprites(int count, string prefix = "")
    {
        return Enumerable.Range(0, count).Select(i => new Sprite { name = prefix + i }).ToArray();
    }

    public static AudioClip[] Clips(int count, string prefix)
    {
        return Enumerable.Range(0, count).Select(i => new AudioClip { name = prefix + i }).ToArray();
    }

    /// <summary>
    /// The camera every scene has, tagged MainCamera, ten units in front of the play plane.
    /// </summary>
    public static void Camera()
    {
        Add<Camera>("Main Camera", tag: "MainCamera").transform.position = new Vector3(0, 0, -10);
    }

    public static GMenu GMenu()
    {
        GMenu menu = Add<GMenu>("GMenu");
        menu.gameObject.AddComponent<AudioSource>();
        menu.clip = Clips(7, "sound ");
        menu.click = new AudioClip { name = "click" };
        return menu;
    }

    /// <summary>
    /// The end panel, hidden until the level ends: EndMenu with its three buttons, the score text
    /// and the counting sound, and MoneyContrll with its coins.
    /// </summary>
    public static EndMenu EndPanel()
    {
        EndMenu end = Add<EndMenu>("End panel", active: false);
        end.gameObject.AddComponent<AudioSource>();
        end.obj = new[] { "Replay", "Map", "GetMoney" }.Select(button => Add<Image>(button, end.gameObject).gameObject).ToArray();
        end.sprite = Sprites(6, "end button ");
        end.text = Add<Text>("Score", end.gameObject);
        end.duble = true;
        MoneyContrll money = Add<MoneyContrll>("Money", end.gameObject);
        money.coins = Obj("Coins", money.gameObject);
        return end;
    }

    static void MainMenu()
    {
        Camera();
        Menu menu = Add<Menu>("Menu");
        menu.Vk = "vk page";
        menu.Fb = "fb page";
        menu.rateURL = "store page";
        Music music = Add<Music>("Music");
        music.gameObject.AddComponent<AudioSource>();
        music.clip = Clips(9, "track ");
    }

    static void Map()
    {
        Camera();
        GMenu();
    }

    /// <summary>
    /// Twelve poses under their Poza parents, eight answer buttons (their highlights stand where the
    /// buttons are), the timer, the flying coin and the end panel.
    /// </summary>
    static void Poses()
    {
        Camera();
        GMenu();
        GControll1 game = Add<GControll1>("GControll1");
        game.Timer = Add<Text>("Timer");
        game.pozaNide = new GameObject[12];
        game.lite = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            GameObject poza = Add<Poza>("Poza " + i, x: i - 6, y: 3).gameObject;
            game.pozaNide[i] = Add<Image>("Pose " + i, poza).gameObject;
            game.pozaNide[i].GetComponent<Image>().enabled = false;
            game.lite[i] = Obj("Pose light " + i, poza, active: false);
        }
        game.liteNideButton = Enumerable.Range(0, 8).Select(i => Obj("Button light " + i, x: i - 4, y: -3, active: false)).ToArray();
        game.curPos = Add<SpriteRenderer>("Pose praised").gameObject;
        game.sprite = Sprites(8);
        game.spritePos = Sprites(8).ToList();
        game.spritPos = Sprites(8).ToList();
        game.effect = Obj("Screen effect", active: false);
        game.krug = Obj("Spinner");
        game.rotationSpeed = 360;
        game.targetAngle = 360;
        MPlus coin = Add<MPlus>("Coin", active: false);
        coin.speed = 2;
        coin.sp = Add<Image>("Coin back", coin.gameObject).gameObject;
        coin.sprite = Sprites(2, "coin ");
        game.moneyPlus = coin.gameObject;
        game.panel = new[] { EndPanel().gameObject, Obj("Bonus", active: false), Obj("Reward", active: false) };
    }
}
