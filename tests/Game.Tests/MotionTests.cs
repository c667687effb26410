/*
 * Steps small behaviours frame by frame and checks their positions, scales or visibility. The
 * behaviours are Scale pulsing, Move, Strelka and TransCanvans swinging out and back, Princess's
 * eye timer, the pose's rotation lock and the MPlus coin. Each test either builds a bare level or
 * loads a pose level through PoseTests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

public class MotionTests
{
    [Fact]
    public void ScaleShrinksFirstOrGrowsFirstWhenUpTurnsEveryTimeSecondsAndStartsAfreshWhenEnabledAgain()
    {
        Scale down = null, up = null;
        Scale Pulse(bool first)
        {
            Scale scale = Add<Scale>("Scale " + first);
            (scale.ScaleValue, scale.time, scale.up) = (0.2f, 1, first);
            return scale;
        }
        Play.Level(2, () =>
        {
            GMenu();
            (down, up) = (Pulse(false), Pulse(true));
        });
        // Scale moves by ScaleValue 0.2 every 50 frames: to 0.8 and 1.2, back to 1, then halfway
        // at 0.9 and 1.1. Re-enabling there swings a full 0.2 further, to 0.7 and 1.3, and then
        // back to 0.9 and 1.1.
        foreach (var (frames, a, b) in new[] { (50, 0.8f, 1.2f), (50, 1f, 1f), (25, 0.9f, 1.1f), (50, 0.7f, 1.3f), (50, 0.9f, 1.1f) })
        {
            Play.Frames(frames);
            Assert.Equal(a, down.transform.localScale.x, 3);
            Assert.Equal(b, up.transform.localScale.x, 3);
            foreach (Scale scale in frames == 25 ? new[] { down, up } : new Scale[0])
            {
                scale.gameObject.SetActive(false);
                scale.gameObject.SetActive(true);
            }
        }
    }

    [Fact]
    public void MoveStrelkaAndTransCanvansGoOutByXxYyMirroredWhenLeftAndComeBack()
    {
        MonoBehaviour[] swings = null;
        Play.Level(2, () =>
        {
            GMenu();
            // The home points are Move at -5 under the row at (3, 2), giving (-2, 2); Strelka at
            // (0, 0); and TransCanvans at (1, 1) under the canvas at (5, 5), giving (6, 6).
            swings = new MonoBehaviour[] { Add<Move>("Move", Obj("Row", x: 3, y: 2), -5), Add<Strelka>("Strelka"), Add<TransCanvans>("Trans", Obj("Canvas", x: 5, y: 5), 1, 1) };
            foreach (dynamic swing in swings)
            {
                (swing.xx, swing.yy, swing.speed, swing.time) = (2f, 1f, 10f, 1f);
            }
            ((Move)swings[0]).left = ((TransCanvans)swings[2]).left = true;
        });
        // Each goes out by xx 2 and yy 1, with x mirrored for the two marked left: Move goes from
        // -2 to -4, Strelka from 0 to 2 and TransCanvans from 6 to 4, and each y rises by 1.
        var (away, home) = (new[] { (-4f, 3f), (2, 1), (4, 7) }, new[] { (-2f, 2f), (0, 0), (6, 6) });
        foreach (var at in new[] { away, home, away })
        {
            Play.Frames(50);
            Assert.Equal(at, swings.Select(s => (s.transform.position.x, s.transform.position.y)));
        }
    }

    [Fact]
    public void PrincessShowsTheEyeWhenHerTimerRunsOutAndHidesIt03SecondsLater()
    {
        Princess princess = null;
        Play.Level(2, () =>
        {
            GMenu();
            (princess = Add<Princess>("Princess")).eye = Obj("Eye", active: false);
        });
        princess.timer = 0.51f;
        GameObject eye = princess.eye;
        // With a timer of 0.51 the eye shows between frames 25 and 27, is hidden again by frame
        // 44, and shows once more by frame 149.
        foreach (var (frames, shown) in new[] { (24, false), (3, true), (12, true), (5, false), (95, false), (10, true) })
        {
            Play.Frames(frames);
            Assert.Equal(shown, eye.activeSelf);
        }
    }

    [Fact]
    public void PozaKeepsItsZRotationAt0()
    {
        Transform poza = PoseTests.Load().pozaNide[0].transform.parent;
        poza.rotation = Quaternion.Euler(0, 0, 30);
        Play.Frames(1);
        // z 0 and w 1 is the identity rotation, so the 30 degree z turn is undone within one
        // frame.
        Assert.Equal((0f, 1f), (poza.rotation.z, poza.rotation.w));
    }

    [Fact]
    public void TheCoinRisesFromTheButtonShrinks001AFrameAndHidesAt03()
    {
        GControll1 g = PoseTests.Load();
        PoseTests.Press(g, PoseTests.Answer(g));
        Transform coin = g.moneyPlus.transform;
        float y = coin.position.y;
        Play.Frames(10);
        Assert.Equal("coin 1", g.moneyPlus.GetComponent<MPlus>().sp.GetComponent<Image>().sprite.name);
        // Each frame the coin rises 0.04 and shrinks 0.01: 10 frames give +0.4 and a scale of 0.9,
        // 70 frames give 0.3 while still shown, and the next frame hides it.
        Assert.Equal(y + 0.4f, coin.position.y, 4);
        Assert.Equal(0.9f, coin.localScale.x, 4);
        Play.Frames(60);
        Assert.Equal((true, 0.3f), (g.moneyPlus.activeSelf, (float)System.Math.Round(coin.localScale.x, 4)));
        Play.Frames(1);
        Assert.False(g.moneyPlus.activeSelf);
    }
}
