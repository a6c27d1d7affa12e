/*
 * Drives the DanSoul window that Host builds, filling it from dansoul.json in the working
 * directory. The tests check the four stat panels, the view and close buttons, the tip panel, and
 * show and hide.
 */
using UnityEngine;
using Xunit;

public class DanSoulTests : SceneTest
{
    private readonly GameObject window;

    public DanSoulTests()
    {
        window = Host.DanSoulWindow();
        window.SetActive(true);
    }

    /// <summary>
    /// Parsed afresh on each call, so no two tests share the object.
    /// </summary>
    private object Param() => haxe.Json.parse(System.IO.File.ReadAllText("dansoul.json"));

    /// <summary>
    /// Calls on_release directly instead of going through a click.
    /// </summary>
    private void Click(string button) => Get<DanSoul_OnClick>(window, button).on_release();

    [Fact]
    public void InitFillsEachStatFromItsFields()
    {
        Post("on_HxDanSoul_Init", "Init", Param());

        // Bar width is 287 times exp over max, and scale x is 3.2375 times the same ratio. So 50 /
        // 100 gives 143.5 and 1.61875, 200 / 100 gives twice the full length, and 0 / 0 gives 0.
        var expected = new (string stat, string level, string exp, float scale, float width)[] {
            ("Attack", "丹魂等级: 3", "50 / 100", 1.61875f, 143.5f), ("Defence", "丹魂等级: 1", "0 / 0", 0, 0),
            ("QiXue", "丹魂等级: 2", "30 / 120", 0.809375f, 71.75f), ("Speed", "丹魂等级: 5", "200 / 100", 6.475f, 574) };
        foreach (var (stat, level, exp, scale, width) in expected)
        {
            Assert.Equal(level, Get<TextMesh>(window, stat + "_Lv_Title").text);
            Assert.Equal(exp, Get<TextMesh>(window, stat + "_Progress_Num").text);
            Transform bar = window.transform.Find(stat + "_Progress_Bar");
            Assert.Equal(scale, bar.localScale.x, 5);
            Assert.Equal(0.123f, bar.localScale.y);
            Assert.Equal(width, bar.GetComponent<The_2D_Tile_Sprite_MeshUV>().SpriteWidth, 4);
            // The second UV's x follows the sprite width divided by 1024.
            Assert.Equal(width / 1024, bar.GetComponent<MeshFilter>().mesh.uv[1].x, 5);
        }
    }

    [Fact]
    public void InitUnderAnotherNameChangesNothing()
    {
        Post("on_HxDanSoul_Init", "Refresh", Param());

        Assert.Null(Get<TextMesh>(window, "Attack_Lv_Title").text);
        // An untouched bar keeps scale x 1.
        Assert.Equal(1, window.transform.Find("Attack_Progress_Bar").localScale.x);
    }

    [Fact]
    public void ViewButtonsAskForTheirStatAndCloseAsksToHide()
    {
        foreach (string button in new[] { "AttackView", "DefenceView", "QixueView", "SpeedView", "Close", "Other" })
        {
            // One button is reused by changing its ButtonName before each click. "Other" sends
            // nothing, hence five events, with View parameters 2, 3, 1 and 4 for attack, defence,
            // qixue and speed.
            window.transform.Find("Close").GetComponent<DanSoul_OnClick>().ButtonName = button;
            Click("Close");
        }

        Assert.Equal(5, Logic.Got.Count);
        AssertEvent(Logic.Got[0], "DanSoul", "UIDanSoul", "View", 2);
        AssertEvent(Logic.Got[1], "DanSoul", "UIDanSoul", "View", 3);
        AssertEvent(Logic.Got[2], "DanSoul", "UIDanSoul", "View", 1);
        AssertEvent(Logic.Got[3], "DanSoul", "UIDanSoul", "View", 4);
        AssertEvent(Logic.Got[4], "DanSoul", "UIDanSoul", "Hide", null);
    }

    [Fact]
    public void TipShowsItsTextAboveTheWindowAndTipHideParksIt()
    {
        ClickLayer.NowClickLayer = 1;
        Post("on_HxDanSoulShowTip", "ShowTips", null);

        Transform tip = window.transform.Find("DanSoul_Tip");
        // The tip was posted with a null parameter, and its text reads "null".
        Assert.Equal("null", Get<TextMesh>(tip.gameObject, "DanSoul_Des_instruct_equip_drug_tips").text);
        Assert.Equal(2, ClickLayer.NowClickLayer);
        Assert.Equal((0f, 0f, 18f), (tip.localPosition.x, tip.localPosition.y, tip.localPosition.z));

        Get<DanSoul_OnClick>(tip.gameObject, "TipHide").on_release();
        Assert.Equal(1, ClickLayer.NowClickLayer);
        // TipHide parks the tip at -1000 on every axis, gives the click layer back and sends no
        // event.
        Assert.Equal((-1000f, -1000f, -1000f), (tip.localPosition.x, tip.localPosition.y, tip.localPosition.z));
        Assert.Empty(Logic.Got);
    }

    [Fact]
    public void ShowOpensTheWindowAndHideDestroysItAfterTheDefaultClip()
    {
        AssertShowAndHide("on_HxDanSoulShowClose", window.animation, window);
    }
}
