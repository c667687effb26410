/*
 * Finishes a pose level through PoseTests.Load and Finish, then checks the EndMenu that Finish
 * returns. The tests cover the score count-up with its count sound and coins, Replay and Map with
 * what they leave in PlayerPrefs, GetMoney by network type, and button sprites chosen by language.
 * Each test starts from its own Load.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static PoseTests;

public class EndPanelTests
{
    [Fact]
    public void CountsUp25AFrameToTheScoreThenStopsTheCountSoundAndTheCoins()
    {
        GControll1 g = Load();
        AudioSource count = g.panel[0].GetComponent<AudioSource>();
        count.clip = new AudioClip { name = "count" }; // the count sound, played on awake
        EndMenu end = Finish(g);
        GameObject coins = Object.FindObjectOfType<MoneyContrll>().coins;
        // The score counts 25 a frame, so after 59 frames curScore is 1475 while the text shows
        // 1450, one frame behind. Frame 60 reaches 1500 and stops both the sound and the coins.
        Play.Frames(59);
        Assert.Equal((1475f, "1450", true, true), (end.curScore, end.text.text, count.isPlaying, coins.activeSelf));
        Play.Frames(1);
        Assert.Equal((1500f, false, false), (end.curScore, count.isPlaying, coins.activeSelf));
        Play.Frames(1);
        Assert.Equal("1500", end.text.text);
    }

    [Fact]
    public void ReplayAddsTheScoreToTheSavedTotalAndReloadsTheLevelKeepingTheVolume()
    {
        GControll1 g = Load();
        PlayerPrefs.SetFloat("score", 700);
        Object.FindObjectOfType<GMenu>().Sound = 0.3f;
        // Replay adds the 1500 just scored to the saved 700, giving 2200, and reloads with a new
        // GControll1 whose score is 0.
        Finish(g).Replay();
        GControll1 again = Object.FindObjectOfType<GControll1>();
        Assert.NotSame(g, again);
        Assert.Equal((Scenes.PoseLevel, 2200f, 0f, 0.3f), (Application.loadedLevel, PlayerPrefs.GetFloat("score"), again.score, Object.FindObjectOfType<GMenu>().Sound));
    }

    [Fact]
    public void MapReplaysOnTheFirstPressAndOnTheNextSavesScoreStageCtAndVolumeAndLoadsTheMap()
    {
        static void PlayAndPressMap()
        {
            EndMenu end = Finish(Object.FindObjectOfType<GControll1>());
            Play.Frames(61);
            end.Map();
        }
        Load();
        // The first Map press only replays the pose level, setting ct to 1 and saving 1500. The
        // second, with ct at 1, saves 3000, stage 7, ct 0 and the volume as sV, then loads level
        // 1.
        PlayAndPressMap();
        Assert.Equal((Scenes.PoseLevel, 1, 1500f), (Application.loadedLevel, PlayerPrefs.GetInt("ct"), PlayerPrefs.GetFloat("score")));
        Object.FindObjectOfType<GMenu>().Sound = 0.5f;
        PlayAndPressMap();
        Assert.Equal((1, 3000f, 7, 0, 0.5f), (Application.loadedLevel, PlayerPrefs.GetFloat("score"), PlayerPrefs.GetInt("stage"), PlayerPrefs.GetInt("ct"), PlayerPrefs.GetFloat("sV")));
        // With a saved stage of 9, pressing Map leaves it at 9 rather than 7.
        PlayerPrefs.SetInt("stage", 9);
        PlayerPrefs.SetInt("ct", 1);
        Application.LoadLevel(Scenes.PoseLevel);
        PlayAndPressMap();
        Assert.Equal((1, 9), (Application.loadedLevel, PlayerPrefs.GetInt("stage")));
    }

    [Fact]
    public void GetMoneyAdds500AndAsksForAnAdOnALocalNetworkOnly()
    {
        EndMenu end = Finish(Load());
        int ads = Chartboost.rewardedVideoRequests;
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        // On a carrier network nothing is added and no ad is requested. On a local network the
        // score rises by 500 to 2000 and one request is made.
        end.GetMoney();
        Assert.Equal((1500f, ads), (end.score, Chartboost.rewardedVideoRequests));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        end.GetMoney();
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Frames(82);
        Assert.Equal((2000f, ads + 1, "2000"), (end.score, Chartboost.rewardedVideoRequests, end.text.text));
    }

    [Fact]
    public void ButtonSpritesFollowTheLanguageRussianTakingTheEvenOnes()
    {
        foreach (var (language, first) in new[] { (SystemLanguage.Russian, 0), (SystemLanguage.English, 1) })
        {
            GControll1 g = Load();
            // The language is set after Load but before Finish. Russian expects sprites 0, 2 and
            // 4, and English expects 1, 3 and 5.
            Application.systemLanguage = language;
            EndMenu end = Finish(g);
            Assert.Equal(new[] { first, first + 2, first + 4 }.Select(i => "end button " + i), end.obj.Select(o => o.GetComponent<Image>().sprite.name));
        }
    }
}
