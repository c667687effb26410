/*
 * Plays the doctor level through Contrl with the mouse. Build places five tool tables along y -4,
 * six blisters on y 1, a swelling at y 4 and a leg at y -1. Each test presses, rubs and drags at
 * those points through Kit and Play, then reads c.stage, the cursors and the panels. The tools are
 * expected to work in table order: c.stage goes from 1 to 4 after ice, syringe, tweezers and foam.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class DoctorTests
{
    static Contrl c;

    static void Build()
    {
        Camera();
        GMenu();
        Obj("Rec", tag: "rec");
        c = Add<Contrl>("Contrl");
        c.mount = Add<Animator>("Mouth");
        c.eye = Add<Animator>("Eyes");
        c.tears = Obj("Tears");
        c.helper = Add<Image>("Helper").gameObject;
        c.helperSprite = Sprites(6, "help ");
        c.Score = Add<Text>("Score");
        // c.panel[0] must be the end panel, because the first test reads its EndMenu there.
        c.panel = new[] { EndPanel().gameObject, Obj("Play"), Obj("Score panel", active: false), Obj("End back", active: false) };
        string[] tags = { "ice", "shpric", "pincet", "penza", "spray" };
        c.helperCursor = tags.Select(t => Obj("Cursor " + t, active: t == "ice")).ToArray();
        // Tables sit at x 3i - 6 on y -4: ice at -6, shpric at -3, pincet at 0, penza at 3 and
        // spray at 6.
        c.objTable = tags.Select((t, i) => Add<BoxCollider2D>("Table " + t, x: 3 * i - 6, y: -4, tag: t).gameObject).ToArray();
        Add<BoxCollider2D>("Leg", y: -1, tag: "leg");
        // With n 6 the blisters sit at x -5, -3, -1, 1, 3 and 5, and the syringe and tweezers
        // share the same rings.
        GameObject[] rings = Kit.Blisters(6);
        Ice1 ice = Kit.Tool<Ice1>();
        ice.slider = Add<Slider>("Ice slider", active: false);
        ice.pitno = Kit.Swelling();
        Shpric1 syringe = Kit.Tool<Shpric1>();
        syringe.back = Add<Animator>("Back");
        syringe.jija = Add<SpriteRenderer>("Fluid").gameObject;
        syringe.circle = rings;
        Pincet1 tweezers = Kit.Tool<Pincet1>();
        tweezers.sprite = Sprites(2, "tweezers ");
        tweezers.effect = Obj("Pop");
        tweezers.circle = rings;
        Penza1 foam = Kit.Tool<Penza1>();
        foam.slider = Add<Slider>("Foam slider", active: false);
        foam.pitno = Add<SpriteRenderer>("Foam").gameObject;
        Spray1 spray = Kit.Tool<Spray1>();
        spray.slider = Add<Slider>("Spray slider", active: false);
        spray.spray = Obj("Mist", active: false);
        c.obj = new[] { ice.gameObject, syringe.gameObject, tweezers.gameObject, foam.gameObject, spray.gameObject };
    }

    [Fact]
    public void DoctorLevelPlaysFromTheIceToTheEndPanel()
    {
        Play.Level(2, Build);
        int ads = Chartboost.rewardedVideoRequests;
        Kit.Rub(-6, 0, 4);
        Assert.Equal(1, c.stage);
        // The syringe must stand on each blister after 10 frames and be back at x -10 after 70
        // more.
        Kit.Drain(c.obj[1].transform, 6);
        Assert.Equal(2, c.stage);
        Kit.Pluck(6);
        Assert.Equal(3, c.stage);
        Kit.Rub(3, 0, -1);
        Assert.True(c.eye.GetBool("norm"));
        Assert.Equal(4, c.stage);
        // Just pressing the spray table hides rec and adds one rewarded video request.
        Play.Press(6, -4);
        Assert.Null(GameObject.FindGameObjectWithTag("rec"));
        Assert.Equal(ads + 1, Chartboost.rewardedVideoRequests);
        Kit.Rub(6, 0, -1);
        EndMenu end = c.panel[0].GetComponent<EndMenu>();
        Assert.False(end.gameObject.activeSelf);
        Engine.Run(2);
        Assert.True(end.gameObject.activeSelf);
        Engine.Run(2);
        Assert.Equal("2500", end.text.text);
    }

    [Fact]
    public void ToolReleasedEarlyGoesBackToTheTableAndAnotherStagesToolIsNotPickedUp()
    {
        Play.Level(2, Build);
        Assert.Empty(Play.Logged(() => Play.Click(10, 10)));
        // At stage 0 the syringe is not picked up: its table stays shown and the syringe stays at
        // x -10.
        Play.Press(-3, -4);
        Play.MoveTo(0, 4);
        Assert.True(c.objTable[1].activeSelf);
        Assert.Equal(-10, c.obj[1].transform.position.x);
        Play.Release();
        Play.Press(-6, -4);
        // 20 frames is short of the 110 that Kit.Rub uses, so the release sends the ice back to x
        // -10 and the stage stays 0.
        Play.Rub(0, 4, 20);
        Assert.False(c.helperCursor[0].activeSelf);
        Play.Release();
        Assert.True(c.objTable[0].activeSelf);
        Assert.True(c.helperCursor[0].activeSelf);
        Assert.Equal(-10, c.obj[0].transform.position.x);
        Assert.Equal(0, c.stage);
    }
}
