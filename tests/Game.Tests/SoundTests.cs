/*
 * Builds level 2 through the Scenes helpers with a GMenu and the sound parts under test, then
 * checks the clip each AudioSource played last and its volume. A test that changes PlayerPrefs or
 * the system language loads level 2 again so the parts start with the new value.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

public class SoundTests
{
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    [Fact]
    public void GMenuPlaysClipIAndTheClickAtTheVolumeSavedAsSV()
    {
        Play.Level(2, () => GMenu());
        // The saved volume is set after the first load, so level 2 is loaded again for GMenu to
        // read it.
        PlayerPrefs.SetFloat("sV", 0.3f);
        Application.LoadLevel(2);
        GMenu menu = Find<GMenu>();
        AudioSource source = menu.GetComponent<AudioSource>();
        menu.i = 4;
        menu.SoundPlay();
        Assert.Equal(("sound 4", 0.3f), (source.lastPlayed.name, source.volume));
        // BClick uses the Sound field as it stands, not the saved value.
        menu.Sound = 0.6f;
        menu.BClick();
        Assert.Equal(("click", 0.6f), (source.lastPlayed.name, source.volume));
    }

    [Fact]
    public void OzvuchkaWithFstSpeaksOnTheFirstLaunchOnlyAndEachPlaySoundTakesTheNextLineInTheLanguage()
    {
        Play.Level(2, () =>
        {
            GMenu();
            Ozvuchka voice = Add<Ozvuchka>("Voice");
            voice.gameObject.AddComponent<AudioSource>();
            voice.clipRu = Clips(3, "ru ");
            voice.clipEng = Clips(3, "en ");
            voice.fst = true;
        });
        Play.Frames(1);
        Ozvuchka voice = Find<Ozvuchka>();
        Assert.Equal("en 0", voice.source.lastPlayed.name);
        Application.systemLanguage = SystemLanguage.Russian;
        voice.PlaySound();
        Assert.Equal("ru 1", voice.source.lastPlayed.name);
        Application.systemLanguage = SystemLanguage.English;
        voice.PlaySound();
        Assert.Equal("en 2", voice.source.lastPlayed.name);
        // A second load that again builds fst as true plays nothing, so only the first launch
        // speaks.
        Application.LoadLevel(2);
        Play.Frames(1);
        Assert.Null(Find<Ozvuchka>().source.lastPlayed);
    }

    [Fact]
    public void PohvalaShowsARandomPraiseInTheLanguageAndSpeaksTheMatchingLine()
    {
        Play.Level(2, () =>
        {
            GMenu();
            Pohvala praise = Add<Pohvala>("Praise");
            praise.gameObject.AddComponent<AudioSource>();
            praise.spriteRu = Sprites(5, "ru ");
            praise.spriteEng = Sprites(5, "en ");
            praise.clipRu = Clips(5, "ru ");
            praise.clipEng = Clips(5, "en ");
            praise.image = new[] { "Ru", "En" }.Select(n => Add<SpriteRenderer>(n, active: false).gameObject).ToArray();
            praise.luch = Obj("Rays");
        });
        // Image 0 belongs to Russian and image 1 to English; shown picks which should be active.
        foreach (var (language, shown) in new[] { (SystemLanguage.Russian, 0), (SystemLanguage.English, 1) })
        {
            Application.systemLanguage = language;
            Application.LoadLevel(2);
            Play.Frames(1);
            Pohvala praise = Find<Pohvala>();
            Assert.Equal((false, true), (praise.image[1 - shown].activeSelf, praise.image[shown].activeSelf));
            string name = praise.image[shown].GetComponent<SpriteRenderer>().sprite.name;
            Assert.StartsWith(shown == 0 ? "ru " : "en ", name);
            // The shown sprite and the clip share a name, so the random pick matches picture to
            // line.
            Assert.Equal(name, praise.GetComponent<AudioSource>().lastPlayed.name);
        }
    }

    [Fact]
    public void FirAndFinFaerFollowTheVolumeAndTheThreeFireworksLightOneSecondApart()
    {
        Play.Level(2, () =>
        {
            GMenu();
            Add<fir>("Fire").gameObject.AddComponent<AudioSource>();
            Add<finFaer>("Fireworks").effect = Enumerable.Range(0, 3).Select(i => Add<AudioSource>("Firework " + i, active: false).gameObject).ToArray();
        });
        Find<GMenu>().Sound = 0.4f;
        finFaer fireworks = Find<finFaer>();
        // Frame counts add up to 49, 50, 99 and 100: one firework by frame 49, the second at 50,
        // the third at 100.
        foreach (var (frames, lit) in new[] { (49, 1), (1, 2), (49, 2), (1, 3) })
        {
            Play.Frames(frames);
            Assert.Equal(Enumerable.Range(0, 3).Select(i => i < lit), fireworks.effect.Select(e => e.activeSelf));
        }
        // All three fireworks' sources and the fir source take the 0.4 set on GMenu.
        Assert.All(fireworks.effect.Append(Find<fir>().gameObject), e => Assert.Equal(0.4f, e.GetComponent<AudioSource>().volume));
    }
}
