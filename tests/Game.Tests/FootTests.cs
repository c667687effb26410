/*
 * Plays the foot level through FootControll. The order is ice on the swelling, the syringe and
 * tweezers over five blisters, and the Rentgen with its four circles. Then the Gips tool goes onto
 * the leg, and the Shop colours and patterns the cast and places rhinestones. Build puts every
 * object at fixed points that the test presses. Straz drags one rhinestone out of the shop, and
 * both the test and Straz read f and strazButton as Build set them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class FootTests
{
    static FootControll f;
    static GameObject strazButton;

    static void Build()
    {
        Camera();
        GMenu();
        Obj("Rec", tag: "rec");
        f = Add<FootControll>("FootControll");
        f.mount = Add<Animator>("Mouth");
        f.eye = Add<Animator>("Eyes");
        f.tears = Obj("Tears");
        f.helper = Add<Image>("Helper").gameObject;
        f.helperSprite = Sprites(4, "help ");
        f.Score = Add<Text>("Score");
        f.panel = new[] { EndPanel().gameObject, Obj("Play"), Obj("Score panel", active: false), Obj("End back", active: false) };
        f.helperCursor = Enumerable.Range(0, 5).Select(i => Obj("Cursor " + i, active: i == 0)).ToArray();
        string[] tags = { "ice", "shpric", "pincet", "gips" };
        // Four tables sit at x -6, -3, 0 and 3 on y -4, and the gips table at x 3 is the one
        // pressed after the Rentgen.
        GameObject[] table = tags.Select((t, i) => Add<BoxCollider2D>("Table " + t, x: 3 * i - 6, y: -4, tag: t).gameObject).ToArray();
        f.objTable = table;
        // Five blisters sit at x -4, -2, 0, 2 and 4 on y 1.
        GameObject[] rings = Kit.Blisters(5);
        Ice ice = Kit.Tool<Ice>();
        ice.slider = Add<Slider>("Ice slider", active: false);
        ice.pitno = Kit.Swelling();
        Shpric syringe = Kit.Tool<Shpric>();
        syringe.back = Add<Animator>("Back");
        syringe.jija = Add<SpriteRenderer>("Fluid").gameObject;
        syringe.circle = rings;
        Pincet tweezers = Kit.Tool<Pincet>();
        tweezers.sprite = Sprites(2, "tweezers ");
        tweezers.effect = Obj("Pop");
        tweezers.circle = rings;
        // It starts at x 302; the test expects it near 300 after 25 frames, with the arrow shown.
        Rentgen xray = Add<Rentgen>("Rentgen", x: 302);
        xray.gameObject.AddComponent<Image>();
        xray.strelka = Obj("Arrow", active: false);
        xray.rentgen = Obj("Scanner", x: 14, y: 10);
        xray.snimok = Obj("Picture", active: false);
        for (int i = 0; i < 4; i++)
        {
            // Four krug circles, named 0 to 3, sit at x -3, -1, 1 and 3 on y 8 under the picture,
            // and clicking circle i shows hill[i].
            Add<CircleCollider2D>(i.ToString(), xray.snimok, 2 * i - 3, 8, "krug");
        }
        xray.hill = Enumerable.Range(0, 4).Select(i => Obj("Hill " + i, active: false)).ToArray();
        xray.effect = Obj("Flash");
        Gips gips = Kit.Tool<Gips>();
        gips.gipsik = Add<SpriteRenderer>("Cast", active: false).gameObject;
        Add<BoxCollider2D>("Leg", y: -1, tag: "Finish");
        f.obj = new[] { ice.gameObject, syringe.gameObject, tweezers.gameObject, xray.gameObject, gips.gameObject };
        Shop shop = Add<Shop>("Shop", x: 332);
        shop.panel = Obj("List", shop.gameObject);
        shop.gips = gips.gipsik;
        shop.uzor = Add<SpriteRenderer>("Pattern", gips.gipsik).gameObject;
        shop.CvetSprite = Sprites(4, "colour ");
        shop.strazs = new[] { Add<Straza>("Rhinestone", x: 50, y: 50).gameObject };
        shop.strazs[0].AddComponent<CircleCollider2D>();
        shop.endButton = Obj("End button", active: false);
        strazButton = Obj("0", shop.gameObject);
        // The 3 by 3 home box spans x 6.5 to 9.5 and y 2.5 to 5.5, so both rhinestone drops land
        // inside it, and (9, 5) is also the money collider's point.
        Add<BoxCollider2D>("Home", x: 8, y: 4, tag: "home").size = new Vector2(3, 3);
        Add<BoxCollider2D>("Money", x: 9, y: 5, tag: "money");
    }

    /// <summary>
    /// Presses at (12, 0), calls Shop.Straz with the button named 0 and takes shop.curr. It then
    /// drags that object to (x, y), releases, and returns it for the test to compare with null.
    /// </summary>
    static GameObject Straz(float x, float y)
    {
        Shop shop = Object.FindObjectOfType<Shop>();
        Play.Press(12, 0);
        shop.Straz(strazButton);
        GameObject straz = shop.curr;
        Play.MoveTo(x, y);
        Play.Release();
        return straz;
    }

    [Fact]
    public void FootLevelPlaysFromTheIceThroughTheXRayAndTheCastToTheEndPanel()
    {
        Play.Level(3, Build);
        Assert.Empty(Play.Logged(() => Play.Click(10, 10)));
        Kit.Rub(-6, 0, 4);
        Kit.Drain(f.obj[1].transform, 5);
        Assert.Equal(2, f.stage);
        Kit.Pluck(5);
        Assert.Equal(3, f.stage);
        Rentgen xray = f.obj[3].GetComponent<Rentgen>();
        Play.Frames(25);
        Assert.Equal(300, xray.transform.localPosition.x, 1);
        Assert.True(xray.strelka.activeSelf);
        // After the click, 70 frames pass before the eye's norm flag is expected to be set.
        xray.Click();
        Play.Frames(70);
        Assert.True(f.eye.GetBool("norm"));
        for (int i = 3; i >= 0; i--)
        {
            Play.Click(2 * i - 3, 8);
            Assert.True(xray.hill[i].activeSelf);
        }
        Play.Frames(100);
        Assert.Equal(4, f.stage);
        Assert.True(f.helperCursor[3].activeSelf);
        // A plain click on the gips table picks nothing up: the table and cursor 3 stay shown and
        // cursor 4 stays hidden.
        Play.Click(3, -4);
        Assert.True(f.objTable[3].activeSelf && f.helperCursor[3].activeSelf && !f.helperCursor[4].activeSelf);
        Play.Press(3, -4);
        Play.MoveTo(0, -1);
        Play.Release();
        Shop shop = Object.FindObjectOfType<Shop>();
        Assert.True(shop.gips.activeSelf);
        // The shop slides from 332 to about 330 in 25 frames. Choosing a colour then shows the end
        // button one frame later.
        Play.Frames(25);
        Assert.Equal(330, shop.transform.localPosition.x, 1);
        shop.Cvet1(shop.CvetSprite[2]);
        Play.Frames(1);
        Assert.True(shop.endButton.activeSelf);
        Sprite pattern = new Sprite();
        shop.Uzor(pattern);
        Assert.Same(shop.CvetSprite[2], shop.gips.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(pattern, shop.uzor.GetComponent<SpriteRenderer>().sprite);
        GameObject kept = Straz(7, 3);
        GameObject lost = Straz(9, 5);
        // The drop at (7, 3) is kept and the one at (9, 5) is gone.
        Assert.True(kept != null && lost == null);
        f.End();
        EndMenu end = f.panel[0].GetComponent<EndMenu>();
        Engine.Run(4);
        Assert.Equal("2500", end.text.text);
    }
}
