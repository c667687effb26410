/*
 * Plays level 7 through its stages: the tweezers clear three "mazol" spots, the plaster covers
 * three "gips" spots, the pump fills the ball slider, the cloth swaps the ball sprite, and the
 * colours lead to the end panel. allScore reads 500, 1000, 1500 and 2000 after stages 1 to 4.
 * Build wires the scene into static fields that Level, Pump and the asserts all share.
 * Level(stage) loads the scene and calls Kit.Space once per stage to skip ahead.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class BallTests
{
    /// <summary>
    /// Build fills these again each time it runs, so they refer to the scene of the current test.
    /// </summary>
    static BallControll c;
    static Nasos pump;
    static GameObject[] mazol, gips;

    static void Build()
    {
        Camera();
        GMenu();
        c = Add<BallControll>("BallControll");
        c.Score = Add<Text>("Score");
        c.butt = Kit.Buttons();
        c.Slider = Add<Slider>("Slider", active: false);
        c.ball = Add<SpriteRenderer>("Ball", x: 0, y: 8).gameObject;
        // The cloth is dragged to this tagged box at (-6, -6) in the full playthrough.
        Obj("Ball side", x: -6, y: -6, tag: "home").AddComponent<BoxCollider2D>().size = new Vector2(3, 2);
        // The spots sit at x -3, -1 and 1 (from -3 + 2 * i). The corns are at y 3 and the plaster
        // spots at y -2, which are the points the drags aim at.
        mazol = Enumerable.Range(0, 3).Select(i => Kit.Spot("Corn " + i, null, -3 + 2 * i, 3, "mazol")).ToArray();
        c.circle = mazol.Select(m => Obj("Corn circle", m, active: false)).ToArray();
        gips = Enumerable.Range(0, 3).Select(i => Kit.Spot("Plaster spot " + i, null, -3 + 2 * i, -2, "gips")).ToArray();
        c.circlePl = gips.Select(g => Obj("Plaster circle", g, tag: "krug", active: false)).ToArray();
        foreach (GameObject g in gips)
        {
            // These renderers start hidden, so applying plaster shows up as enabled being true.
            g.AddComponent<SpriteRenderer>().enabled = false;
        }
        Pincet3 tweezers = Kit.Tool<Pincet3>("Pincet3");
        tweezers.sprite = Sprites(2, "tweezers ");
        Plastir plaster = Kit.Tool<Plastir>("Plastir");
        pump = Add<Nasos>("Nasos", x: 5, active: false);
        // Pump presses at (5, 2), over this handle on the pump object placed at x 5.
        pump.ruchka = Kit.Spot("Handle", pump.gameObject, 0.025f, 2, "home");
        pump.strelka = new[] { Obj("Arrow"), Kit.Off("Arrow up"), Kit.Off("Arrow down") };
        pump.slider = c.Slider;
        pump.ball = c.ball;
        pump.sprite = Sprites(2, "ball ");
        pump.plast = gips;
        Platok cloth = Kit.Tool<Platok>("Platok");
        cloth.slider = c.Slider;
        cloth.ball = c.ball;
        cloth.sprite = new Sprite { name = "clean ball" };
        cloth.effect = Kit.Off("Shine");
        // One "Bonus" object serves as bonus for all four tools and also as the pump's fire.
        tweezers.bonus = plaster.bonus = pump.bonus = cloth.bonus = pump.fire = Kit.Off("Bonus");
        tweezers.effect = plaster.effect = Kit.Off("Puff");
        c.instrument = new[] { tweezers.gameObject, plaster.gameObject, pump.gameObject, cloth.gameObject };
        c.colorPanel = Kit.Palette().gameObject;
        c.EndPanel = EndPanel().gameObject;
    }

    static void Level(int stage)
    {
        Play.Level(7, Build);
        Play.Frames(1);
        for (int i = 0; i < stage; i++)
        {
            Kit.Space();
        }
    }

    /// <summary>
    /// Each move to the other end of the handle is one half stroke. Ten half strokes take the
    /// slider from 0 to 1, so each adds 0.1.
    /// </summary>
    static void Pump(int halfStrokes)
    {
        c.Nasos();
        Play.Press(5, 2);
        for (int i = 0; i < halfStrokes; i++)
        {
            // Even i moves up to 3.2 and odd i moves down to 1.4.
            Play.MoveTo(5, i % 2 == 0 ? 3.2f : 1.4f);
        }
    }

    static string BallSprite => c.ball.GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void BallPlaysFromTheTweezersToTheEndPanel()
    {
        Level(0);
        foreach (GameObject m in mazol)
        {
            Kit.Drag(c.Pincet, m.transform.position.x, 3);
        }
        // m == null holds because a destroyed object compares equal to null.
        Assert.All(mazol, m => Assert.True(m == null));
        Engine.Run(2.3f);
        Assert.Equal(500, c.allScore);
        Assert.Equal(1, c.stage);

        foreach (GameObject g in gips)
        {
            Kit.Drag(c.Plast, g.transform.position.x, -2);
            Assert.True(g.GetComponent<SpriteRenderer>().enabled);
        }
        Engine.Run(2.3f);
        Assert.Equal(1000, c.allScore);
        Assert.Equal(2, c.stage);

        Pump(10);
        Play.Release();
        Assert.Equal(1, c.Slider.value);
        Assert.Equal("ball 1", BallSprite);
        Assert.All(gips, g => Assert.False(g.activeSelf));
        Assert.False(pump.gameObject.activeSelf);
        Assert.Equal(1500, c.allScore);
        Assert.Equal(3, c.stage);

        // Drags the cloth onto the "Ball side" box at (-6, -6).
        Kit.Drag(c.Platok, -6, -6, 210);
        Assert.Equal("clean ball", BallSprite);
        Assert.Equal(2000, c.allScore);
        Assert.Equal(4, c.stage);

        Kit.ColoursToTheEnd(c.Colors, c.colorPanel.GetComponent<ColorPanel>(), c.EndPanel, () => c.allScore);
    }

    [Fact]
    public void HoldingThePumpHandleAtOneEndScoresOneHalfStroke()
    {
        Level(2);
        Pump(1);
        // Staying past the top for 20 frames must not count again: the slider keeps the single
        // 0.1. Only the move down to 1 adds the second 0.1.
        Play.MoveTo(5, 3.5f);
        Play.Frames(20);
        Assert.Equal(0.1f, c.Slider.value);
        Play.MoveTo(5, 1);
        Assert.Equal(0.2f, c.Slider.value);
    }

    [Fact]
    public void AnAppliedPlastersCircleStaysHiddenWhenThePlasterIsPickedAgain()
    {
        Level(1);
        Kit.Drag(c.Plast, -3, -2);
        // Once its plaster is applied, a circle loses its "krug" tag. Picking the plaster again
        // then shows only the circles whose spots are still bare.
        Assert.Equal("Untagged", c.circlePl[0].tag);
        c.Plast();
        Assert.False(c.circlePl[0].activeSelf);
        Assert.True(c.circlePl[1].activeSelf && c.circlePl[2].activeSelf);
    }
}
