/*
 * Builds a 33-slot wheel under an inactive root, each slot a clickable button with a tile sprite
 * and a Num_Text label, wires the wheel's transforms, then activates the root. The tests drive the
 * wheel only through its fields and engine time, compare world positions after rounding, and read
 * posted events back from Logic.Got.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ActivityTurnTests : SceneTest
{
    private readonly GameObject root;
    private readonly ActivityTurn_Thing_Cut wheel;

    public ActivityTurnTests()
    {
        root = new GameObject("ActivityTurn(Clone)");
        // Inactive while the tree is built, so nothing wakes until SetActive(true) below.
        root.SetActive(false);
        wheel = root.AddComponent<ActivityTurn_Thing_Cut>();
        for (int i = 0; i < 33; i++)
        {
            GameObject slot = Host.Child(root, "ActivityTurn_common" + i);
            // Slot i sits at (i, i*0.5, 1) under a root at the origin, e.g. slot 30 at (30, 15,
            // 1).
            slot.transform.localPosition = new Vector3(i, i * 0.5f, 1);
            GameObject button = Host.Child(slot, "ActivityTurn_common_btn");
            button.AddComponent<ActivityTurn_click_good>();
            Host.Sprite(button);
            Host.Child(slot, "Num_Text").AddComponent<TextMesh>();
        }
        wheel.turn_now = Host.Child(root, "turn_now").transform;
        GameObject frame = Host.Child(root, "TableTurn_move_frame");
        Host.Sprite(frame);
        frame.AddComponent<UnityTween>();
        wheel.TableTurn_move_frame = frame.transform;
        wheel.Table_turn_select = Host.Child(root, "Table_turn_select").transform;
        root.SetActive(true);
        // The wheel advances only while this id is 64; the standstill test switches it to 63.
        Und3WindowId.WIN_id = 64;
    }

    private Transform Slot(int i) => root.transform.Find("ActivityTurn_common" + i);

    private static (float, float, float) Xyz(Vector3 v) => ((float)Math.Round(v.x, 5), (float)Math.Round(v.y, 5), (float)Math.Round(v.z, 5));

    private (float, float, float) Highlight => Xyz(wheel.Table_turn_select.position);

    /// <summary>
    /// The highlight's expected spot over a slot: its world position minus a fixed offset, with z
    /// raised by 4; slot 24 at (24, 12, 1) gives (23.877214, 11.895541, 5).
    /// </summary>
    private (float, float, float) On(int slot) => Xyz(Slot(slot).position - new Vector3(0.122786f, 0.104459f, -4));

    private void Spin(string type)
    {
        wheel.trunLastNum = 30;
        wheel.trunType = type;
        wheel.select_start = true;
    }

    private static void Ticks(int count) => Engine.Run(count * Engine.Step);

    [Fact]
    public void SlotsShowTheirCountAndCellAndReportClicks()
    {
        // Num 3 gives the label x3, Map gives the sprite cell (40, 80), and the numeric SampleId
        // comes back in the click event as the string 1234 with Index 7.
        wheel.HxTableTurnInit(4, (haxe.lang.DynamicObject)haxe.Json.parse("{\"Num\":3,\"Map\":{\"X\":40,\"Y\":80},\"SampleId\":1234,\"Index\":7}"));
        // Num 1 leaves the label empty, and Index -1 makes the slot's click post nothing.
        wheel.HxTableTurnInit(5, (haxe.lang.DynamicObject)haxe.Json.parse("{\"Num\":1,\"Map\":{\"X\":0,\"Y\":0},\"SampleId\":\"s5\",\"Index\":-1}"));

        Assert.Equal("x3", Get<TextMesh>(Slot(4).gameObject, "Num_Text").text);
        Assert.Equal("", Get<TextMesh>(Slot(5).gameObject, "Num_Text").text);
        Assert.Equal((40f, 80f), (Get<The_2D_Tile_Sprite_MeshUV>(Slot(4).gameObject, "ActivityTurn_common_btn").SpriteX,
            Get<The_2D_Tile_Sprite_MeshUV>(Slot(4).gameObject, "ActivityTurn_common_btn").SpriteY));
        Get<ActivityTurn_click_good>(Slot(5).gameObject, "ActivityTurn_common_btn").on_release();
        Assert.Empty(Logic.Got);
        Get<ActivityTurn_click_good>(Slot(4).gameObject, "ActivityTurn_common_btn").on_release();
        object param = Reflect.field(Assert.Single(Logic.Got).data, "EventParam");
        AssertEvent(Logic.Got[0], "TurnTable", "UITurnTable", "GoodsClick", param);
        Assert.Equal(("1234", 7), ((string)Reflect.field(param, "SampleId"), (int)Reflect.field(param, "Index")));
    }

    [Fact]
    public void ManyStopsOnTheLastSlotAndEndsAtOnce()
    {
        Spin("Many");

        // Many: after 100 steps the highlight is on slot 24, the next 16 steps post nothing, and
        // step 117 lands on slot 30, posts TurnEnd at once and drops turn_now to y -20; 50 more
        // steps leave it there.
        Ticks(100);
        Assert.Equal(On(24), Highlight);
        Ticks(16);
        Assert.Empty(Logic.Got);
        Ticks(1);
        Assert.Equal(On(30), Highlight);
        AssertEvent(Assert.Single(Logic.Got), "TurnTable", "UITurnTable", "TurnEnd", null);
        Assert.Equal(-20, wheel.turn_now.position.y);
        Ticks(50);
        Assert.Equal(On(30), Highlight);
    }

    [Fact]
    public void OneShowsTheWonItemThenEndsAndGetTwoSpinsAgain()
    {
        Spin("One");
        Ticks(117);
        Assert.Equal(On(30), Highlight);
        // The won slot's cell is changed now, so the frame showing 120 a second later proves it
        // copies the cell after the stop.
        Get<The_2D_Tile_Sprite_MeshUV>(Slot(30).gameObject, "ActivityTurn_common_btn").SpriteX = 120;

        Engine.Run(1);
        Assert.Equal(Xyz(Slot(30).position), Xyz(wheel.TableTurn_move_frame.position));
        Assert.Equal(120, wheel.TableTurn_move_frame.GetComponent<The_2D_Tile_Sprite_MeshUV>().SpriteX);
        // The frame ends at (3.227196, 2.240368, 20) after 0.5 s; 0.3 s later (0.28 posts nothing,
        // 0.02 more does) it parks at y -40 and TurnEnd is posted.
        Engine.Run(0.5f);
        Vector3 end = wheel.TableTurn_move_frame.position;
        Assert.Equal((3.227196f, 2.240368f, 20f), (end.x, end.y, end.z));
        Engine.Run(0.28f);
        Assert.Empty(Logic.Got);
        Engine.Run(0.02f);
        Assert.Equal(-40, wheel.TableTurn_move_frame.position.y);
        Assert.Equal(-20, wheel.turn_now.position.y);
        AssertEvent(Assert.Single(Logic.Got), "TurnTable", "UITurnTable", "TurnEnd", null);

        // HxTattooGetTwo(30) puts the highlight on slot 0 at once and re-arms a One run exactly 2
        // s later: not at 1.98 s, but at 2.00 s.
        wheel.StartCoroutine(wheel.HxTattooGetTwo(30));
        Assert.Equal(On(0), Highlight);
        Engine.Run(1.98f);
        Assert.False(wheel.select_start);
        Engine.Run(0.02f);
        Assert.True(wheel.select_start);
        Assert.Equal("One", wheel.trunType);
    }

    [Fact]
    public void TheWheelStandsStillUnderAnotherWindowAndAnUnknownTypeNeverStops()
    {
        // Under window 63 the highlight never leaves the origin.
        Und3WindowId.WIN_id = 63;
        Spin("Many");
        Ticks(120);
        Assert.Equal((0f, 0f, 0f), Highlight);

        Und3WindowId.WIN_id = 64;
        // An unknown type keeps turning past slot 30: 120 steps leave it on slot 31 with no event.
        wheel.trunType = "Two";
        Ticks(120);
        Assert.Equal(On(31), Highlight);
        Assert.Empty(Logic.Got);
    }

    [Fact]
    public void WheelButtonsPostTheirEventsAndTheTipParks()
    {
        new GameObject("get").AddComponent<ActivityTurn_get_Hide>().on_release();
        new GameObject("now").AddComponent<ActivityTurn_now_Button_Down_RT>().on_release();
        ActivityTurn_tip_move tip = new GameObject("tip_btn").AddComponent<ActivityTurn_tip_move>();
        tip.ParentObject = new GameObject("tip");
        // Layer 2 is set first so the drop to 1 can only come from the tip's click.
        ClickLayer.NowClickLayer = 2;
        tip.on_release();

        Assert.Equal(2, Logic.Got.Count);
        AssertEvent(Logic.Got[0], "TurnTable", "UIGoodGet", "Hide", null);
        AssertEvent(Logic.Got[1], "TurnTable", "UITurnTable", "TurnNow", null);
        Assert.Equal((0f, -1000f, 0f), Xyz(tip.ParentObject.transform.localPosition));
        Assert.Equal(1, ClickLayer.NowClickLayer);
    }

    [Fact]
    public void CountButtonsRaiseOneMarkAtATime()
    {
        ActivityTurn_Init init = new GameObject("Init").AddComponent<ActivityTurn_Init>();
        init.select_s = Enumerable.Range(0, 3).Select(i => new GameObject("select" + i).transform).ToArray();
        foreach (Transform mark in init.select_s) mark.localPosition = new Vector3(0, -20, 0);
        ActivityTurn_Button_Down_RT spin = new GameObject("spin").AddComponent<ActivityTurn_Button_Down_RT>();
        ActivityTurn_time_Down_RT[] counts = new[] { 5, 10, 50 }.Select(time =>
        {
            GameObject obj = new GameObject("count" + time);
            // Built inactive so the count and both transforms are set before it wakes.
            obj.SetActive(false);
            ActivityTurn_time_Down_RT count = obj.AddComponent<ActivityTurn_time_Down_RT>();
            (count.time, count.Tattoo_turn_tattoo_button_T, count.Tattoo_turn_T) = (time, spin.transform, init.transform);
            obj.SetActive(true);
            return count;
        }).ToArray();
        float[] Marks() => init.select_s.Select(mark => mark.localPosition.y).ToArray();

        // Pressing 10 raises its mark and sets the spin count to 10; pressing it again lowers it
        // and falls back to 1; pressing 10 then 50 leaves only the 50 mark raised.
        counts[1].on_release();
        Assert.Equal(new float[] { -20, 0, -20 }, Marks());
        Assert.Equal(10, spin.time);
        counts[1].on_release();
        Assert.Equal(new float[] { -20, -20, -20 }, Marks());
        Assert.Equal(1, spin.time);
        counts[1].on_release();
        counts[2].on_release();
        Assert.Equal(new float[] { -20, -20, 0 }, Marks());
        Assert.Equal(50, spin.time);
    }

    [Fact]
    public void ClearingDestroysEverySlot()
    {
        // No engine step runs before the check, so the slots must leave the root at once, not at
        // frame end.
        wheel.Deleate_AllTableturn();

        Assert.All(Enumerable.Range(0, 33), i => Assert.Null(Slot(i)));
        Assert.ThrowsAny<ArgumentOutOfRangeException>(() => wheel.HxTableTurnInit(0, new haxe.lang.DynamicObject()));
    }
}
