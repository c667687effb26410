/*
 * Checks that the Music object from scene 0 carries into the pose level and stays the only
 * instance, taking that level's clip and the saved volume.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class StartTests
{
    [Fact]
    public void MenuWakesMusicThatPlaysEachLevelsClipAtTheLevelsVolume()
    {
        Play.Level(0);
        PlayerPrefs.SetFloat("sV", 0.4f);
        Music music = Object.FindObjectOfType<Music>();
        AudioSource source = music.GetComponent<AudioSource>();
        Assert.Equal("vk page", music.VK);
        // Volume stays 1 in scene 0 because sV is saved only after it loaded; the pose level reads
        // 0.4.
        Assert.Equal(1, source.volume);

        Application.LoadLevel(Scenes.PoseLevel);
        Engine.Frame();
        Assert.Same(music, Object.FindObjectOfType<Music>());
        Assert.Equal("track 8", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal(0.4f, source.volume);

        Application.LoadLevel(0);
        Engine.Frame();
        Assert.Equal(new[] { music }, Object.FindObjectsOfType<Music>());
    }
}
