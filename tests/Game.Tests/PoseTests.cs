/*
 * Drives the pose level as a player would: Load resets the engine and returns its GControll1, and
 * Answer, Press and Finish then read and press that controller's buttons while the tests check
 * score, sound, lights and end panels.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PoseTests
{
    internal static GControll1 Load()
    {
        Play.Level(Scenes.PoseLevel);
        Play.Frames(1);
        return Object.FindObjectOfType<GControll1>();
    }

    /// <summary>
    /// The right button is the number on the Poza that parents the current pozaNide entry.
    /// </summary>
    internal static int Answer(GControll1 g) => g.pozaNide[g.nidPose].transform.parent.GetComponent<Poza>().number;

    /// <summary>
    /// Button 0 calls Pos1, button 7 calls Pos8.
    /// </summary>
    internal static void Press(GControll1 g, int button) => typeof(GControll1).GetMethod("Pos" + (button + 1)).Invoke(g, null);

    /// <summary>
    /// Answers every pose still left, then waits frame by frame, with no cap, until panel 0 holds
    /// the EndMenu.
    /// </summary>
    internal static EndMenu Finish(GControll1 g)
    {
        Play.Frames(1);
        while (g.nidPose < 12)
        {
            Press(g, Answer(g));
            Play.Frames(1);
        }
        while (!g.panel[0].activeSelf)
        {
            Play.Frames(1);
        }
        return g.panel[0].GetComponent<EndMenu>();
    }

    static AudioSource Sound() => Object.FindObjectOfType<GMenu>().GetComponent<AudioSource>();

    [Fact]
    public void TwelveRightAnswersGive100AndACoinEachThenThe300BonusAndTheEndPanelCountsTo1500()
    {
        GControll1 g = Load();
        int[] numbers = g.pozaNide.Select(p => p.transform.parent.GetComponent<Poza>().number).ToArray();
        Assert.Equal(numbers.Select(n => n.ToString()), g.pozaNide.Select(p => p.GetComponent<Image>().sprite.name));
        // The first eight being distinct and all in 0 to 7 means each button answers exactly one
        // of the first eight poses.
        Assert.Equal(8, numbers.Take(8).Distinct().Count());
        Assert.All(numbers, n => Assert.InRange(n, 0, 7));
        for (int i = 0; i < 12; i++)
        {
            Assert.True(g.lite[i].activeSelf && g.pozaNide[i].GetComponent<Image>().enabled);
            Press(g, numbers[i]);
            Assert.Equal(100 * (i + 1), g.score);
            Assert.Equal("sound 0", Sound().lastPlayed.name);
            Assert.Same(g.sprite[numbers[i]], g.curPos.GetComponent<SpriteRenderer>().sprite);
            Assert.True(g.moneyPlus.activeSelf);
            Assert.Equal(g.liteNideButton[numbers[i]].transform.position, g.moneyPlus.transform.position);
            Assert.False(g.lite[i].activeSelf);
            Play.Frames(1);
        }
        // Twelve answers give 1200; the 300 bonus arrives in the frame after the last one.
        Assert.Equal(1500, g.score);
        Assert.True(g.panel[1].activeSelf);
        EndMenu end = Finish(g);
        // The end text counts up over frames, so 61 frames pass before it must read the full
        // score.
        Play.Frames(61);
        Assert.Equal("1500", end.text.text);
    }

    [Fact]
    public void AWrongButtonOnlyPlaysSound1AndOnlyTheFirstTwoPosesLightTheirButton()
    {
        GControll1 g = Load();
        for (int i = 0; i < 3; i++)
        {
            int right = Answer(g);
            Assert.Equal(i < 2 ? new[] { right } : new int[0], Enumerable.Range(0, 8).Where(b => g.liteNideButton[b].activeSelf));
            // (right + 1) % 8 is always a different button: with right 7 it presses 0.
            Press(g, (right + 1) % 8);
            Assert.Equal("sound 1", Sound().lastPlayed.name);
            Assert.Equal((i, 100f * i, right), (g.nidPose, g.score, Answer(g)));
            Press(g, right);
        }
    }

    [Fact]
    public void When30SecondsRunOutTheEndPanelGetsTheScoreSoFarWithoutTheBonus()
    {
        GControll1 g = Load();
        Press(g, Answer(g));
        Press(g, Answer(g));
        Engine.Run(29.9f);
        Assert.False(g.panel[0].activeSelf);
        // 29.9 seconds keep the level running; 1.2 more, 31.1 in all, pass the 30-second limit.
        Engine.Run(1.2f);
        Assert.Equal(("0", 200f, false, true), (g.Timer.text, g.panel[0].GetComponent<EndMenu>().score, g.panel[1].activeSelf, g.panel[2].activeSelf));
    }
}
