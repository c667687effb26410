/*
 * Plays the make-up level through Controll4. Brow, shadow, lip and rouge are each picked, given a
 * style and painted by rubbing their tool over the part, and then SergiPanel adds earrings. Build
 * pairs each part with its tool and with a two-renderer array. Paint picks a part and rubs with
 * the mouse held down, leaving the release to the caller so a test can check the state mid-rub.
 */
using System;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;
using static Scenes;

public class MakeUpTests
{
    static Controll4 c;
    static SergiPanel sergi;

    static void Build()
    {
        Camera();
        GMenu();
        Obj("Start panel", tag: "Finish");
        Obj("Ad", tag: "rec");
        c = Add<Controll4>("Controll4");
        string[] parts = { "brow", "shadow", "lip", "rouge" };
        // There is one tool behaviour per part, in the same order as parts: brow, shadow, lip,
        // rouge.
        Action<GameObject>[] tools = { g => g.AddComponent<Instrument4>(), g => g.AddComponent<InstrShadow>(), g => g.AddComponent<InstrLips>(), g => g.AddComponent<InstrRouge>() };
        c.instrument = parts.Select((p, i) =>
        {
            GameObject tool = Obj(p + " tool", x: -10, y: -10, tag: "instr");
            tool.AddComponent<BoxCollider2D>();
            tool.AddComponent<CircleCollider2D>();
            tool.AddComponent<AudioSource>();
            tools[i](tool);
            return tool;
        }).ToArray();
        SpriteRenderer[][] r = parts.Select((p, i) =>
        {
            // The parts are stacked at y 3, 1, -1 and -3, and each starts with a sprite named
            // bare.
            SpriteRenderer applied = Add<SpriteRenderer>(p, y: 3 - 2 * i, tag: p);
            applied.sprite = new Sprite { name = "bare" };
            applied.gameObject.AddComponent<BoxCollider2D>();
            // Index 0 is the applied renderer that Paint rubs over and index 1 is its preview; the
            // tests read curChast the same way.
            return new[] { applied, Add<SpriteRenderer>(p + " preview", applied.gameObject) };
        }).ToArray();
        (c.brow, c.shadow, c.lip, c.rouge) = (r[0], r[1], r[2], r[3]);
        (c.browSprite, c.shadowSprite, c.lipSprite, c.rougeSprite) = (Sprites(3, "brow "), Sprites(3, "shadow "), Sprites(3, "lip "), Sprites(3, "rouge "));
        c.curInstr = c.instrument[0];
        c.curChast = new SpriteRenderer[2];
        c.panel = Enumerable.Range(0, 5).Select(i => Obj("Panel " + i, active: false)).ToArray();
        c.Score = Add<UnityEngine.UI.Text>("Score");
        c.Slider = Add<UnityEngine.UI.Slider>("Slider", active: false);
        c.endButton = Obj("End button", active: false);
        c.EndPanel = EndPanel().gameObject;
        c.fire = Obj("Fireworks", active: false);
        c.stageBonus = Obj("Bonus", active: false);
        // The earrings SergiPanel lives on the last of the five panels.
        sergi = c.panel[4].AddComponent<SergiPanel>();
        sergi.sergi = Add<SpriteRenderer>("Earrings").gameObject;
        sergi.bonus = Obj("Earring bonus", active: false);
    }

    static void Load()
    {
        Play.Level(4, Build);
        Play.Frames(1);
    }

    /// <summary>
    /// A disabled Scale with time 1, handed to CurBatton as the pressed style button.
    /// </summary>
    static GameObject StyleButton()
    {
        Scale scale = Add<Scale>("Style button");
        scale.time = 1;
        scale.enabled = false;
        return scale.gameObject;
    }

    /// <summary>
    /// Picks the part, sets its style sprite and number, then presses at the current tool's
    /// position. It rubs along x 0 at the part's y for the given number of frames, 140 by default,
    /// and leaves the mouse down.
    /// </summary>
    static void Paint(Action pick, Action<Sprite> style, Sprite sprite, int n, int frames = 140)
    {
        pick();
        style(sprite);
        c.ChangeBrNamber(n);
        c.CurBatton(StyleButton());
        Vector3 tool = c.curInstr.transform.position;
        Play.Press(tool.x, tool.y);
        Play.Rub(0, c.curChast[0].transform.position.y, frames);
    }

    [Fact]
    public void AllFourPartsAndAnEarringEndOnTheEndPanelWith2500()
    {
        Load();
        Paint(c.Brow, c.ChangeBrow, c.browSprite[2], 2);
        // The end button appears only after 50 more frames, not on release.
        Play.Release();
        Assert.False(c.endButton.activeSelf);
        Play.Frames(50);
        Assert.True(c.endButton.activeSelf);
        Paint(c.Shadow, c.ChangeShadow, c.shadowSprite[1], 1);
        Play.Release();
        Paint(c.Lips, c.ChangeLip, c.lipSprite[2], 2);
        Play.Release();
        Paint(c.Rouge, c.ChangeRouge, c.rougeSprite[1], 1);
        Play.Release();
        c.Sergi();
        // The earrings are set twice, one frame apart, and the second replaces the first.
        sergi.SergiOn(new Sprite { name = "earrings 1" });
        Play.Frames(1);
        sergi.SergiOn(new Sprite { name = "earrings 2" });
        Play.Frames(2);
        Assert.Equal(new[] { "brow 2", "shadow 1", "lip 2", "rouge 1", "earrings 2" }, new[] { c.brow[0], c.shadow[0], c.lip[0], c.rouge[0], sergi.sergi.GetComponent<SpriteRenderer>() }.Select(s => s.sprite.name));
        Assert.Equal(2500, c.allScore);
        // EndLevel keeps the end panel hidden for 149 frames, and its text reads 2500 after 102
        // more.
        c.EndLevel();
        Play.Frames(149);
        Assert.False(c.EndPanel.activeSelf);
        Play.Frames(102);
        Assert.Equal("2500", c.EndPanel.GetComponent<EndMenu>().text.text);
    }

    [Fact]
    public void ReleasingBeforeTheSliderFillsResetsItAndHidesThePreview()
    {
        Load();
        // 30 frames are too few to fill the slider: it is partway up, the preview is partly
        // visible and the tool's box collider is off.
        Paint(c.Brow, c.ChangeBrow, c.browSprite[1], 1, 30);
        Assert.True(c.Slider.value > 0 && c.curChast[1].color.a > 0);
        Assert.False(c.instrument[0].GetComponent<BoxCollider2D>().enabled);
        // An early release empties the slider, hides the preview, leaves the brow bare and turns
        // the collider back on.
        Play.Release();
        Assert.Equal(0, c.Slider.value);
        Assert.Equal(0, c.curChast[1].color.a);
        Assert.Equal("bare", c.brow[0].sprite.name);
        Assert.True(c.instrument[0].GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void OnlyTheFirstShadowPickHidesRecAndAsksForAnAd()
    {
        Load();
        GameObject rec = GameObject.FindGameObjectWithTag("rec");
        int ads = Chartboost.rewardedVideoRequests;
        c.Shadow();
        Assert.False(rec.activeSelf);
        // Picking another part and coming back to shadow makes no second ad request.
        c.Brow();
        c.Shadow();
        Assert.Equal(ads + 1, Chartboost.rewardedVideoRequests);
    }
}
