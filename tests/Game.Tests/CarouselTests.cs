/*
 * Checks that Reklama starts at min, shows each next ad after 250 frames, and wraps from the last
 * sprite back to ad 0 rather than to min.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;
using Object = UnityEngine.Object;

public class CarouselTests
{
    [Fact]
    public void ReklamaStartsBelowMaxShowsTheNextEvery5SecondsAndWrapsFrom9To0()
    {
        Play.Level(2, () =>
        {
            GMenu();
            Reklama ad = Add<Reklama>("Ad");
            ad.gameObject.AddComponent<Image>();
            ad.sprite = Sprites(10, "ad ");
            ad.min = 8;
            ad.max = 9;
        });
        Image image = Object.FindObjectOfType<Reklama>().GetComponent<Image>();
        // Frame counts add up: after frame 1 "ad 8", still "ad 8" at frame 250, "ad 9" at frame
        // 251, then "ad 0" 250 frames later.
        foreach (var (frames, shown) in new[] { (1, "ad 8"), (249, "ad 8"), (1, "ad 9"), (250, "ad 0") })
        {
            Play.Frames(frames);
            Assert.Equal(shown, image.sprite.name);
        }
    }
}
