/*
 * Checks two components that alternate what they show across repeated loads of level 2. Ctrl shows
 * panel 0 on one load and panel 1 on the next, and the voice plays only on the loads that show
 * panel 0. Change3 switches between the even-numbered and odd-numbered halves of six panels. The
 * alternation must carry over from one load to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

public class AlternationTests
{
    [Fact]
    public void CtrlShowsPanel0AndPanel1OnAlternateLoadsAndSpeaksEveryOtherLoad()
    {
        Play.Level(2, () =>
        {
            GMenu();
            Ozvuchka voice = Add<Ozvuchka>("Voice");
            voice.gameObject.AddComponent<AudioSource>();
            voice.clipEng = Clips(3, "en ");
            voice.ferst = 1;
            Add<Ctrl>("Ctrl").panel = new[] { Obj("Panel 0", active: false), Obj("Panel 1", active: false) };
        });
        for (int load = 0; load < 3; load++)
        {
            Application.LoadLevel(2);
            Play.Frames(1);
            GameObject[] panel = Object.FindObjectOfType<Ctrl>().panel;
            // Loads 0, 1 and 2 expect (true, false), (false, true) and (true, false).
            Assert.Equal((load % 2 == 0, load % 2 == 1), (panel[0].activeSelf, panel[1].activeSelf));
            // The ?. turns "nothing played" into null, so the odd load expects null rather than a
            // clip.
            Assert.Equal(load % 2 == 0 ? "en 0" : null, Object.FindObjectOfType<Ozvuchka>().source.lastPlayed?.name);
        }
    }

    [Fact]
    public void Change3ShowsPanels024ThenPanels135()
    {
        Play.Level(2, () =>
        {
            GMenu();
            Add<Change3>("Change3").panel = Enumerable.Range(0, 6).Select(i => Obj("Panel " + i, active: false)).ToArray();
        });
        for (int load = 0; load < 3; load++)
        {
            GameObject[] panel = Object.FindObjectOfType<Change3>().panel;
            // This check runs before LoadLevel, so the first pass sees the scene that Play.Level
            // built. The expected panels are 0, 2, 4 for that pass, then 1, 3, 5, then 0, 2, 4
            // again.
            Assert.Equal(Enumerable.Range(0, 6).Where(i => i % 2 == load % 2), Enumerable.Range(0, 6).Where(i => panel[i].activeSelf));
            Application.LoadLevel(2);
        }
    }
}
