/*
 * Plays the garment level through PanelCtrlLeft. A maze of 79 dots is traced as one chain, the
 * steam, needle and iron tools are used over the cloth and seams, and the colour panel comes last.
 * allScore rises by 500 at each of these steps, up to 2500. Build lays out the scene and sets c
 * and maze, X and Y place the dots, and Level loads everything before each test.
 */
using System;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

public class GarmentTests
{
    static PanelCtrlLeft c;
    static Labirint maze;

    // Dot i of the row is named i + 1: the chain runs from "1" to "79".
    static float X(int dot) => dot % 10 * 1.5f;
    /// <summary>
    /// Ten dots make a row, spaced 1.5 across and 1.2 down: dot 23 sits at (4.5, 2.4).
    /// </summary>
    static float Y(int dot) => dot / 10 * 1.2f;

    static void Build()
    {
        Camera();
        GMenu();
        Ozvuchka voice = Add<Ozvuchka>("Voice");
        voice.gameObject.AddComponent<AudioSource>();
        voice.clipEng = voice.clipRu = Clips(3, "voice ");
        c = Add<PanelCtrlLeft>("PanelCtrlLeft");
        c.Score = Add<Text>("Score");
        c.UIpanel = new[] { Obj("Tools") };
        // panel[1] carries the Labirint and its 79 dots; the tests expect it hidden once stage 1
        // is reached.
        c.panel = new[] { Obj("Garment"), Obj("Maze", active: false) };
        c.butt = Kit.Buttons();
        c.lenta = Add<SpriteRenderer>("Lenta").gameObject;
        c.sprite = Sprites(1, "lenta ");
        c.Slider = Add<Slider>("Slider", active: false).gameObject;
        // The 3 by 2 cloth box at (-6, -6) is where the steam and the iron are rubbed.
        Obj("Cloth", x: -6, y: -6, tag: "home").AddComponent<BoxCollider2D>().size = new Vector2(3, 2);
        maze = c.panel[1].AddComponent<Labirint>();
        for (int i = 0; i < 79; i++)
        {
            // The dots are tagged ice here, yet after c.Labirint the test expects every dot in
            // maze.pos to be tagged krug.
            Kit.Spot((i + 1).ToString(), c.panel[1], X(i), Y(i), "ice");
        }
        maze.effect = Kit.Off("Spark");
        maze.boom = Kit.Off("Boom");
        maze.EndBonus = Kit.Off("Maze bonus");
        maze.fire = Kit.Off("Maze fire");
        maze.dirki = Kit.Off("Holes");
        maze.cursor = Obj("Hint");
        Parovik steam = Kit.Tool<Parovik>("parovik");
        steam.obj = Add<SpriteRenderer>("Steam", active: false).gameObject;
        steam.spd = 5;
        steam.pitno = new[] { Add<SpriteRenderer>("Stain 0").gameObject, Add<SpriteRenderer>("Stain 1").gameObject };
        Igla needle = Kit.Tool<Igla>("igla");
        Utug iron = Kit.Tool<Utug>("utug");
        iron.pitno = Add<SpriteRenderer>("Ironed").gameObject;
        steam.slider = iron.slider = c.Slider.GetComponent<Slider>();
        steam.bonus = needle.bonus = iron.bonus = Kit.Off("Bonus");
        needle.show = new[] { Obj("Stitch hint") };
        c.instrument = new[] { steam.gameObject, needle.gameObject, iron.gameObject };
        // Four seams sit at x -8, -6, -4 and -2 on y -2, each with a hidden krug circle, and
        // c.circle holds those circles.
        c.circle = Enumerable.Range(0, 4).Select(i =>
        {
            Shov seam = Add<Shov>("Seam " + i, x: -8 + 2 * i, y: -2);
            seam.gameObject.AddComponent<SpriteRenderer>();
            seam.sprite = Sprites(3, "seam ");
            seam.igla = Obj("Sewing", seam.gameObject, active: false);
            return seam.crug = Kit.Spot("Circle " + i, seam.gameObject, 0, 0, "krug", false);
        }).ToArray();
        c.colorPanel = Kit.Palette().gameObject;
        c.EndPanel = EndPanel().gameObject;
    }

    static void Level()
    {
        Play.Level(6, Build);
        Play.Frames(1);
    }

    [Fact]
    public void GarmentPlaysFromTheMazeToTheEndPanel()
    {
        Level();
        c.Labirint();
        Assert.True(maze.pos.All(d => d.tag == "krug"));
        Play.Press(X(0), Y(0));
        // Passing all 79 dots in order scores 500. Within 3 seconds the maze panel hides and stage
        // 1 begins.
        for (int i = 0; i < 79; i++)
        {
            Play.MoveTo(X(i), Y(i));
        }
        Play.Release();
        Assert.Equal(500, c.allScore);
        Engine.Run(3);
        Assert.Equal(1, c.stage);
        Assert.False(c.panel[1].activeSelf);

        // 210 frames over the cloth raise allScore by 500 to 1000 and reach stage 2.
        Kit.Drag(c.Spray, -6, -6, 210);
        Assert.Equal(1000, c.allScore);
        Assert.Equal(2, c.stage);

        for (int i = 0; i < 4; i++)
        {
            // After each stitch the needle is back at x -10, and no circle beyond seam i is shown
            // yet.
            Kit.Drag(c.Igla, -8 + 2 * i, -2);
            Assert.Equal(-10, c.instrument[1].transform.position.x);
            Assert.True(c.circle.Skip(i + 1).All(k => !k.activeSelf));
        }
        // About 2.1 seconds later Igla counts 4 and every seam shows seam 2. After 2.2 seconds
        // more, allScore is 1500 and the stage is 3.
        Engine.Run(2.1f);
        Assert.Equal(4, Object.FindObjectOfType<Igla>().count);
        Assert.All(c.circle, k => Assert.Equal("seam 2", k.transform.parent.GetComponent<SpriteRenderer>().sprite.name));
        Engine.Run(2.2f);
        Assert.Equal(1500, c.allScore);
        Assert.Equal(3, c.stage);

        Kit.Drag(c.Utug, -6, -6, 210);
        Assert.Equal(2000, c.allScore);
        Assert.Equal(4, c.stage);

        Kit.ColoursToTheEnd(c.Colors, c.colorPanel.GetComponent<ColorPanel>(), c.EndPanel, () => c.allScore);
    }

    [Fact]
    public void AWrongDotOrAReleaseBreaksTheChainAndItRestartsAtDotOne()
    {
        Level();
        c.Labirint();
        Play.Press(X(0), Y(0));
        new[] { 0, 1, 2 }.ToList().ForEach(i => Play.MoveTo(X(i), Y(i)));
        Assert.Equal(3, maze.count);
        Assert.False(maze.cursor.activeSelf);
        // Dots 0 to 2 made a count of 3. Skipping dot 3 resets count and old to 0 and re-enables
        // every dot's collider.
        Play.MoveTo(X(4), Y(4));
        Assert.Equal(0, maze.count);
        Assert.Equal(0, maze.old);
        Assert.True(maze.pos.All(d => d.GetComponent<CircleCollider2D>().enabled));
        // After a break the chain restarts only at dot 0, so moving to dot 1 alone leaves the
        // count at 0.
        Play.MoveTo(X(1), Y(1));
        Assert.Equal(0, maze.count);
        Play.MoveTo(X(0), Y(0));
        Play.MoveTo(X(1), Y(1));
        Assert.Equal(2, maze.count);
        // A release also empties the chain and shows the hint again, and pressing dot 0 then
        // counts 1.
        Play.Release();
        Assert.Equal(0, maze.count);
        Assert.True(maze.cursor.activeSelf);
        Play.Press(X(0), Y(0));
        Assert.Equal(1, maze.count);
    }

    [Fact]
    public void ToolButtonsWaitForTheirStageAndSpaceMovesOn()
    {
        Level();
        c.Labirint();
        int ads = Chartboost.rewardedVideoRequests;
        // Before stage 1 all four tool buttons are ignored: no tool leaves x -10, no slider,
        // circle or ad appears, and the palette does not go.
        Kit.Drag(() => { c.Spray(); c.Igla(); c.Utug(); c.Colors(); }, -6, -6);
        Assert.All(c.instrument, t => Assert.Equal(-10, t.transform.position.x));
        Assert.False(c.Slider.activeSelf);
        Assert.All(c.circle, k => Assert.False(k.activeSelf));
        Assert.Equal(ads, Chartboost.rewardedVideoRequests);
        Assert.False(c.colorPanel.GetComponent<ColorPanel>().go);
        // Space skips the maze: stage 1 begins and the garment panel shows lenta 0. Spray then
        // shows the slider.
        Kit.Space();
        Assert.Equal(1, c.stage);
        Assert.False(c.panel[1].activeSelf);
        Assert.True(c.panel[0].activeSelf);
        Assert.Equal("lenta 0", c.lenta.GetComponent<SpriteRenderer>().sprite.name);
        c.Spray();
        Assert.True(c.Slider.activeSelf);
    }
}
