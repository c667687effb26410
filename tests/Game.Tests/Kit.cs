using System;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

/// <summary>
/// What the levels' tests share: tools, spots, blisters and the colour panel, and the player's moves.
/// </summary>
static class Kit
{
    public static GameObject Off(string name) => Obj(name, active: false);

    public static GameObject Spot(string name, GameObject parent, float x, float y, string tag, bool active = true)
    {
        GameObject go = Obj(name, parent, x, y, tag, active);
        go.AddComponent<CircleCollider2D>();
        return go;
    }

    public static T Tool<T>(string name = null) where T : Component, new()
    {
        GameObject go = Spot(name ?? typeof(T).Name, null, -10, -10, "Untagged");
        go.AddComponent<AudioSource>();
        go.AddComponent<SpriteRenderer>();
        return go.AddComponent<T>();
    }

    public static Image[] Buttons() => Enumerable.Range(0, 5).Select(i =>
    {
        Image b = Add<Image>("Step " + i);
        b.gameObject.AddComponent<Scale>().enabled = i == 0;
        return b;
    }).ToArray();

    public static ColorPanel Palette()
    {
        Obj("Ad badge", tag: "rec");
        ColorPanel p = Add<ColorPanel>("ColorPanel", x: 350);
        p.panel = Obj("Patterns", p.gameObject);
        p.uzor = Add<SpriteRenderer>("Pattern").gameObject;
        p.uzorBall = Add<SpriteRenderer>("Ball pattern").gameObject;
        p.fire = Off("Fire");
        p.bonus = Off("Bonus");
        // ColorPanel shows endButtBall after a pattern in either level, so both name the end button.
        p.endButt = p.endButtBall = Off("End button");
        return p;
    }

    // The tool button while the mouse is down, a fast rub around (x, y), then the release.
    public static void Drag(Action button, float x, float y, int frames = 3)
    {
        Input.mouseHeld = true;
        button();
        Play.Rub(x, y, frames);
        Play.Release();
    }

    public static void Space()
    {
        Input.keysHeld.Add(KeyCode.Space);
        Engine.Frame();
        Input.keysHeld.Clear();
        Engine.Frame();
    }

    // Colors (the first press hides "rec" and asks for an ad), a pattern, the end button, the end panel.
    public static void ColoursToTheEnd(Action colors, ColorPanel p, GameObject endPanel, Func<float> allScore)
    {
        int ads = Chartboost.rewardedVideoRequests;
        colors();
        Assert.Null(GameObject.FindGameObjectWithTag("rec"));
        Assert.Equal(ads + 1, Chartboost.rewardedVideoRequests);
        Engine.Run(1);
        Assert.True(p.transform.localPosition.x <= 345);
        p.Uzor(new Sprite { name = "stars" });
        Assert.Equal("stars", (p.ball ? p.uzorBall : p.uzor).GetComponent<SpriteRenderer>().sprite.name);
        Play.Frames(1);
        Assert.True(p.endButtBall.activeSelf);
        p.EndButton();
        Engine.Run(3);
        Assert.True(endPanel.activeSelf);
        Assert.Equal(2500, allScore());
        Play.Frames(150);
        Assert.Equal("2500", Object.FindObjectOfType<EndMenu>().text.text);
        Assert.False(Object.FindObjectOfType<MoneyContrll>().coins.activeSelf);
    }

    public static GameObject Swelling()
    {
        GameObject krug = Add<SpriteRenderer>("Swelling", y: 4, tag: "krug").gameObject;
        krug.AddComponent<CircleCollider2D>();
        return krug;
    }

    // The blisters in a row at y 1, two units apart; their rings are hidden until a tool shows them.
    public static GameObject[] Blisters(int n)
    {
        return Enumerable.Range(0, n).Select(i => Obj("Ring", Add<CircleCollider2D>("Blister", x: 2 * i - n + 1, y: 1, tag: "mazol").gameObject, active: false)).ToArray();
    }

    // Picks the tool up at table x, rubs it fast over (x, y) until its slider fills, releases.
    public static void Rub(float table, float x, float y)
    {
        Play.Press(table, -4);
        Play.Rub(x, y, 110);
        Play.Release();
    }

    public static void Drain(Transform syringe, int n)
    {
        for (int i = 0; i < n; i++)
        {
            Play.Press(-3, -4);
            Play.MoveTo(2 * i - n + 1, 1);
            Play.Frames(10);
            Play.Release();
            Assert.Equal(2 * i - n + 1, syringe.position.x);
            Play.Frames(70);
            Assert.Equal(-10, syringe.position.x);
        }
    }

    public static void Pluck(int n)
    {
        Play.Press(0, -4);
        for (int i = 0; i < n; i++)
        {
            Play.MoveTo(2 * i - n + 1, 1);
        }
        Play.Frames(30);
        Play.Release();
    }
}
