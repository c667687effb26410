/*
 * Plays the level 5 contest. ChanjeControll's Left1 and Left2 move between panels. On the Room
 * panel Controll5 lets the player pick a category, browse it with the Right and Left arrows, and
 * wear an item by clicking the "home" figure. Bloknot ticks the categories worn, judging writes
 * scores to PlayerPrefs, and Final places the player with a medal, a logo and a voice clip. Build
 * stores the scene in static fields, and every test calls Load first so that these fields and the
 * Room panel are ready.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class ContestTests
{
    static ChanjeControll ch;
    static Controll5 c;
    static Final fin;
    static Bloknot note;
    static Sprite[][] d;

    static SpriteRenderer[] Renderers(string name, GameObject parent)
    {
        return Enumerable.Range(0, 4).Select(i => Add<SpriteRenderer>(name + " " + i, parent)).ToArray();
    }

    static void Build()
    {
        Camera();
        GMenu();
        Ozvuchka voice = Add<Ozvuchka>("Voice");
        voice.gameObject.AddComponent<AudioSource>();
        (voice.clipEng, voice.clipRu) = (Clips(4, "voice "), Clips(4, "voice ru "));
        // d holds ten sprites each for dress, shoes, instrument, instrument dummy and accessory,
        // in that order.
        d = new[] { "dress", "shoes", "instrument", "instrument dummy", "accessory" }.Select(n => Sprites(10, n + " ")).ToArray();
        // Index 0 is First, 1 Room, 2 Second, 3 Judge, 4 Final and 5 Notepad, and only First
        // starts active.
        GameObject[] p = new[] { "First", "Room", "Second", "Judge", "Final", "Notepad" }.Select((n, i) => Obj(n, active: i == 0)).ToArray();
        ch = Add<ChanjeControll>("ChanjeControll");
        ch.imag = Enumerable.Range(0, 5).Select(i => Add<Image>("Label " + i)).ToArray();
        (ch.LogoSprite, ch.buttonSprite) = (Sprites(2, "logo "), Sprites(2, "button "));
        // ChanjeControll puts Final (p[4]) before Judge (p[3]). Controll5's panel below keeps p's
        // order, so c.panel[1] is Room and c.panel[2] is Second.
        ch.panel = new[] { p[0], p[1], p[2], p[4], p[3] };
        ch.heart = new[] { Obj("Heart 1", active: false), Obj("Heart 2", active: false) };
        ch.effect = Obj("Effect", active: false);
        ch.gerl = Enumerable.Range(0, 4).Select(i =>
        {
            // Rivals 0 and 1 go on First and rivals 2 and 3 on Second, at x -2 for even i and 2
            // for odd i.
            GerlStart g = Add<GerlStart>("Rival " + i, p[i < 2 ? 0 : 2], x: i % 2 * 4 - 2);
            g.dres = Enumerable.Range(0, 4).Select(j => Add<Image>("Outfit " + j, g.gameObject)).ToArray();
            (g.dressSprite, g.shoseSprite, g.instrumentSprite, g.accesSprite) = (d[0], d[1], d[2], d[4]);
            return g.gameObject;
        }).ToArray();
        c = Add<Controll5>("Controll5");
        c.panel = new[] { p[5], p[1], p[2], p[3], p[4] };
        for (int i = 0; i < 4; i++)
        {
            // The category buttons sit at x -6 and y 3, 1, -1 and -3 (3 - 2 * i), where Wear
            // clicks.
            Obj(i.ToString(), p[1], -6, 3 - 2 * i, "button").AddComponent<BoxCollider2D>();
        }
        // Left at (2, -3), Right at (4, -3) and the "home" heroine at the origin are the other
        // targets Wear clicks.
        Obj("Left", p[1], 2, -3).AddComponent<BoxCollider2D>();
        Obj("Right", p[1], 4, -3).AddComponent<BoxCollider2D>();
        Obj("Heroine", p[1], 0, 0, "home").AddComponent<BoxCollider2D>();
        SpriteRenderer[] g = Renderers("Wears", p[1]);
        (c.gerlDress, c.gerlShose, c.gerlInstrument, c.gerlAcces) = (g[0], g[1], g[2], g[3]);
        // The dummy gets five renderers. The instrument uses index 4, "Dummy hand", rather than
        // index 3.
        c.maneken = Renderers("Dummy", p[1]).Append(Add<SpriteRenderer>("Dummy hand", p[1])).Select(r => r.gameObject).ToArray();
        (c.manekenDress, c.manekenShose, c.manekenAcces) = (c.maneken[0].GetComponent<SpriteRenderer>(), c.maneken[1].GetComponent<SpriteRenderer>(), c.maneken[2].GetComponent<SpriteRenderer>());
        (c.manekenInstrument, c.curSprite, c.startManekenDress) = (c.maneken[4].GetComponent<SpriteRenderer>(), c.manekenDress, Add<SpriteRenderer>("Dummy's dress", p[1]));
        (c.dressSprite, c.shoseSprite, c.instrumentSprite, c.instrumentManekenSprite, c.accesSprite) = (d[0], d[1], d[2], d[3], d[4]);
        // Sprites 1, 3, 5 and 7 of dress, shoes, instrument and accessory make 16 paid items. The
        // instrument dummy set is not among them.
        c.allPaid = new[] { d[0], d[1], d[2], d[4] }.SelectMany(a => new[] { a[1], a[3], a[5], a[7] }).ToArray();
        (c.buttonChanje, c.buttonSvet) = (Obj("Arrows", p[1], active: false), Obj("Light", p[1]));
        c.star = Enumerable.Range(0, 4).Select(i => Obj("Star " + i, p[1], active: false)).ToArray();
        c.paid = new[] { Obj("Paid", p[1], active: false), Obj("Lock", p[1], active: false) };
        note = p[5].AddComponent<Bloknot>();
        // Each icon's Scale gets time 1 and starts disabled.
        note.icon = Enumerable.Range(0, 4).Select(i => Add<Scale>("Icon " + i, p[5])).Select(s => { s.time = 1; s.enabled = false; return s.gameObject; }).ToArray();
        note.ok = Enumerable.Range(0, 4).Select(i => Obj("Tick " + i, p[5], active: false)).ToArray();
        note.effect = Obj("Tick effect", active: false);
        fin = p[4].AddComponent<Final>();
        fin.gerl = new[] { "Player", "Rival 1", "Rival 2" }.Select(n => Obj(n, p[4])).ToArray();
        (fin.logo, fin.logoFinal, fin.medal) = (Add<SpriteRenderer>("Logo", p[4]), Sprites(6, "final logo "), Sprites(3, "medal "));
        fin.gerlMedal = fin.gerl.Select(o => Add<SpriteRenderer>("Medal", o)).ToArray();
        (fin.fire, fin.panel) = (Obj("Fireworks", active: false), Obj("Replay panel", active: false));
        GerlPlayer me = fin.gerl[0].AddComponent<GerlPlayer>();
        (me.dress, me.dressMass, me.shoseMass, me.instrMass, me.accesMass) = (Renderers("Player wears", fin.gerl[0]), d[0], d[1], d[2], d[4]);
        for (int i = 1; i < 3; i++)
        {
            GerEnemy e = fin.gerl[i].AddComponent<GerEnemy>();
            (e.gerl2, e.dress, e.dressMass, e.shoseMass, e.instrMass, e.accesMass) = (i == 2, Renderers("Rival wears", fin.gerl[i]), d[0], d[1], d[2], d[4]);
        }
    }

    /// <summary>
    /// Left1 must take exactly 50 frames to show Room: after 49 frames it is still hidden, and one
    /// more frame shows it.
    /// </summary>
    static void Load()
    {
        Play.Level(5, Build);
        Play.Frames(1);
        ch.Left1();
        Play.Frames(49);
        Assert.False(c.panel[1].activeSelf);
        Play.Frames(1);
    }

    // Category, then |steps| clicks on Right (steps > 0) or Left, then "home" wears the item.
    static void Wear(int category, int steps)
    {
        Play.Click(-6, 3 - 2 * category);
        for (int i = 0; i < System.Math.Abs(steps); i++)
        {
            Play.Click(steps > 0 ? 4 : 2, -3);
        }
        Play.Click(0, 0);
        // Category clicks are ignored until these frames pass, as the unlock test shows.
        Play.Frames(50);
    }

    static void Judge()
    {
        ch.Left2();
        Play.Frames(50);
        c.Sudi();
    }

    static string[] Names(SpriteRenderer[] worn)
    {
        return worn.Select(r => r.sprite?.name).ToArray();
    }

    static string[] Placing()
    {
        // The player's medal, the final logo, and the name of the last voice clip played.
        return new[] { fin.gerlMedal[0].sprite.name, fin.logo.sprite.name, Object.FindObjectOfType<Ozvuchka>().source.lastPlayed.name };
    }

    [Fact]
    public void Left1AndLeft2ThenThreePaidItemsAndAFreeOneWinTheContest()
    {
        Load();
        Assert.True(c.panel[1].activeSelf);
        // Read as a baseline, so that only the requests made by this test are counted.
        int ads = Chartboost.rewardedVideoRequests;
        // From index 0 the steps give dress 1, shoes 3, instrument 7 (three steps left from 0 wrap
        // to 7 of ten) and accessory 2. The first three are paid, so three ad requests follow.
        Wear(0, 1);
        c.Bloknot();
        Assert.Equal(new[] { true, false, false, false }, note.ok.Select(o => o.activeSelf));
        Assert.Equal(new[] { false, true, true, true }, note.icon.Select(o => o.GetComponent<Scale>().enabled));
        note.CloseBloknot();
        Assert.False(note.gameObject.activeSelf || note.icon[1].GetComponent<Scale>().enabled);
        Wear(1, 3);
        Wear(2, -3);
        Assert.False(c.panel[2].activeSelf);
        Wear(3, 2);
        Assert.Equal(ads + 3, Chartboost.rewardedVideoRequests);
        Assert.True(c.panel[2].activeSelf && !c.panel[1].activeSelf);
        Judge();
        // With three paid items worn the player scores 3, while the test with none worn gets 0.
        Assert.Equal(new[] { 3, 1, 3 }, new[] { "plscore", "g1Score", "g2Score" }.Select(k => PlayerPrefs.GetInt(k)));
        // This position goes with medal 0, the first place. The player placed third stands at
        // (-3.85, 0, 0) instead.
        Assert.Equal(new Vector3(-0.45f, 0.85f, 0), fin.gerl[0].transform.localPosition);
        Assert.Equal(new[] { "medal 0", "final logo 3", "voice 1" }, Placing());
        Assert.Equal(new[] { "dress 1", "shoes 3", "instrument 7", "accessory 2" }, Names(fin.gerl[0].GetComponent<GerlPlayer>().dress));
        for (int i = 1; i < 3; i++)
        {
            // Rivals 0 and 2 from the start panels reappear as "Rival 1" and "Rival 2" in the
            // final.
            GerlStart rival = ch.gerl[2 * i - 2].GetComponent<GerlStart>();
            Assert.Equal(new[] { rival.FinDress, rival.FinShose, rival.FinInst, rival.FinAcces }, Names(fin.gerl[i].GetComponent<GerEnemy>().dress));
        }
        Object.FindObjectOfType<GMenu>().Sound = 0.3f;
        c.Replay();
        // Replay must load level 1, set stage to 4 and store the sound volume under "sV".
        Assert.Equal((1, 4, 0.3f), (Application.loadedLevel, PlayerPrefs.GetInt("stage"), PlayerPrefs.GetFloat("sV")));
    }

    [Fact]
    public void WithNoPaidItemWornThePlayerIsThird()
    {
        Load();
        // With Russian set, the final clip comes from clipRu.
        Application.systemLanguage = SystemLanguage.Russian;
        for (int i = 0; i < 4; i++)
        {
            // Wear(i, 2 * i) picks dress 0, shoes 2, instrument 4 and accessory 6. All are
            // even-numbered, so none is paid.
            Wear(i, 2 * i);
        }
        Judge();
        Assert.Equal(0, PlayerPrefs.GetInt("plscore"));
        Assert.Equal(new Vector3(-3.85f, 0, 0), fin.gerl[0].transform.localPosition);
        Assert.Equal(new[] { "medal 2", "final logo 2", "voice ru 3" }, Placing());
    }

    [Fact]
    public void AnUnlockedItemAsksNoSecondAdAndCategoryClicksWaitForTheStar()
    {
        Load();
        int ads = Chartboost.rewardedVideoRequests;
        Play.Click(-6, 3);
        Play.Click(4, -3);
        // Dress 1 is paid and still locked, so both the paid mark and the lock show.
        Assert.True(c.paid[0].activeSelf && c.paid[1].activeSelf);
        Play.Click(0, 0);
        Assert.False(c.paid[1].activeSelf);
        // This click comes before the 50 frames, so the category stays 0 and the dummy's shoes
        // stay empty.
        Play.Click(-6, 1);
        Assert.Equal(0, c.number);
        Assert.Null(c.manekenShose.sprite);
        Play.Frames(50);
        Play.Click(4, -3);
        Play.Click(2, -3);
        // Back on dress 1 after Right and Left, the lock stays hidden because the item is already
        // unlocked. Wearing it again asks for no second ad.
        Assert.True(c.paid[0].activeSelf && !c.paid[1].activeSelf);
        Play.Click(0, 0);
        Assert.Equal(ads + 1, Chartboost.rewardedVideoRequests);
        Assert.Equal(new[] { "dress 1" }, c.Name);
        Play.Frames(50);
        Play.Click(-6, 1);
        Assert.Equal("shoes 0", c.manekenShose.sprite.name);
    }

    [Fact]
    public void BrowsingWithTheLeftArrowTicksNothing()
    {
        Load();
        Play.Click(-6, 3);
        // Browsing with Left without clicking "home" wears nothing, so the notepad ticks no
        // category.
        Play.Click(2, -3);
        c.Bloknot();
        Assert.False(note.ok[0].activeSelf);
    }
}
