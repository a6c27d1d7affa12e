/*
 * Builds a login-gift window with three day boxes and two extra boxes, each holding numbered
 * picture and text slots and two receive buttons that start at y Start. The tests post a parsed
 * JSON "Init" event and check which slots are filled and which buttons move. The JSON comes from
 * Gifts and Init, so every expected name and sprite cell follows from their formulas.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DailyLoginGiftsTests : SceneTest
{
    /// <summary>
    /// Starting height of every receive button, so a moved button can be told apart from one left
    /// alone.
    /// </summary>
    private const float Start = 10;
    private readonly GameObject window;
    private readonly DailyLoginGiftsInit gifts;

    public DailyLoginGiftsTests()
    {
        window = new GameObject("DailyLoginGifts(Clone)");
        window.SetActive(false);
        gifts = window.AddComponent<DailyLoginGiftsInit>();
        Host.WindowAnimation(window, "Windows_Show", "Windows_Hide");
        gifts.DailLoginGiftsItems = Enumerable.Range(0, 3).Select(day => Box("Day" + day, 2)).ToArray();
        gifts.ThreeDaysGifts = Box("ThreeDaysGifts", 3);
        gifts.SevenDaysGifts = Box("SevenDaysGifts", 3);
        window.SetActive(true);
    }

    private Transform Box(string name, int count)
    {
        GameObject box = Host.Child(window, name);
        for (int i = 1; i <= count; i++)
        {
            Host.Sprite(Host.Child(box, "Dail_Login_Gifts_Item_pro_pic" + i));
            GameObject text = Host.Child(box, "Dail_Login_Gifts_Item_pro_Text" + i);
            text.AddComponent<TextMesh>();
            text.AddComponent<ColorTextMain>();
        }
        foreach (string button in new[] { "Receive_Gifts_Button", "Receive_Gifts_Disabled_Btn" }) Host.Child(box, button).transform.localPosition = new Vector3(0, Start, 0);
        return box.transform;
    }

    /// <summary>
    /// Produces gift objects gift1 to giftN, each with Point X = 10i, Y = 20i and Name prefix + i.
    /// For example, Gifts("three-", 3) yields gift3 at (30, 60) named "three-3".
    /// </summary>
    private static string Gifts(string prefix, int count) =>
        "{" + string.Join(",", Enumerable.Range(1, count).Select(i => $"\"gift{i}\":{{\"Point\":{{\"X\":{i * 10},\"Y\":{i * 20}}},\"Name\":\"{prefix}{i}\"}}")) + "}";

    private void Init(int days, int dailyStat, bool extras)
    {
        // One two-gift entry per day; the array is empty when days is 0.
        string daily = "[" + string.Join(",", Enumerable.Range(0, days).Select(day => Gifts("day" + day + "-", 2))) + "]";
        // ExtraGifts is added only when extras is true, while threeDayStat is always true and
        // sevenDayStat always false.
        string extra = extras ? $",\"ExtraGifts\":{{\"ThreeDays\":{Gifts("three-", 3)},\"SevenDays\":{Gifts("seven-", 3)}}}" : "";
        Post("on_HxDailLoginGift", "Init", haxe.Json.parse(
            $"{{\"DailGifts\":{daily},\"dailyStat\":{dailyStat},\"threeDayStat\":true,\"sevenDayStat\":false{extra}}}"));
    }

    private static string Text(Transform box, int i) => ((TextMesh)box.Find("Dail_Login_Gifts_Item_pro_Text" + i).GetComponent(typeof(TextMesh))).text;
    private static float Y(Transform box, string child) => box.Find(child).localPosition.y;

    [Fact]
    public void InitFillsTheDaysAndTheExtraGifts()
    {
        Init(3, 3, true);

        for (int day = 0; day < 3; day++)
        {
            Transform box = gifts.DailLoginGiftsItems[day];
            for (int i = 1; i <= 2; i++)
            {
                The_2D_Tile_Sprite_MeshUV sprite = box.Find("Dail_Login_Gifts_Item_pro_pic" + i).GetComponent<The_2D_Tile_Sprite_MeshUV>();
                Assert.Equal((i * 10f, i * 20f), (sprite.SpriteX, sprite.SpriteY));
                Assert.Equal("day" + day + "-" + i, Text(box, i));
            }
            // With dailyStat 3, days 0 and 1 move both buttons, the disabled one to 2.772495 and
            // the receive one to -21, while day 2 keeps both at Start.
            Assert.Equal(day < 2 ? 2.772495f : Start, Y(box, "Receive_Gifts_Disabled_Btn"));
            Assert.Equal(day < 2 ? -21 : Start, Y(box, "Receive_Gifts_Button"));
        }
        foreach (Transform box in new[] { gifts.ThreeDaysGifts, gifts.SevenDaysGifts })
        {
            for (int i = 1; i <= 3; i++)
            {
                Assert.Equal(3.160297f, Y(box, "Dail_Login_Gifts_Item_pro_pic" + i));
                Assert.Equal(3.512057f, Y(box, "Dail_Login_Gifts_Item_pro_Text" + i));
                Assert.Equal(i * 10f, box.Find("Dail_Login_Gifts_Item_pro_pic" + i).GetComponent<The_2D_Tile_Sprite_MeshUV>().SpriteX);
            }
        }
        Assert.Equal("three-3", Text(gifts.ThreeDaysGifts, 3));
        // The true three-day stat moves the receive button and leaves the disabled button at
        // Start; the false seven-day stat does the reverse.
        Assert.Equal((3.736891f, Start), (Y(gifts.ThreeDaysGifts, "Receive_Gifts_Button"), Y(gifts.ThreeDaysGifts, "Receive_Gifts_Disabled_Btn")));
        Assert.Equal((Start, 3.736891f), (Y(gifts.SevenDaysGifts, "Receive_Gifts_Button"), Y(gifts.SevenDaysGifts, "Receive_Gifts_Disabled_Btn")));
    }

    [Fact]
    public void WithoutExtrasOnlyTheDaysFillAndTheFirstDayMovesNoButton()
    {
        // Only two days are sent, with dailyStat 1: the third box stays empty, no day moves a
        // button and the extra boxes are left untouched.
        Init(2, 1, false);

        Assert.Equal("day1-2", Text(gifts.DailLoginGiftsItems[1], 2));
        Assert.Null(Text(gifts.DailLoginGiftsItems[2], 1));
        Assert.All(gifts.DailLoginGiftsItems, box => Assert.Equal(Start, Y(box, "Receive_Gifts_Button")));
        Assert.Null(Text(gifts.ThreeDaysGifts, 1));
        // Host.Child leaves children at y 0, so a value of 0 shows the pictures were never placed.
        Assert.Equal(0, Y(gifts.SevenDaysGifts, "Dail_Login_Gifts_Item_pro_pic1"));
    }

    [Fact]
    public void AnEmptyDayListFillsOnlyTheExtras()
    {
        Init(0, 3, true);

        Assert.Null(Text(gifts.DailLoginGiftsItems[0], 1));
        Assert.Equal(Start, Y(gifts.DailLoginGiftsItems[0], "Receive_Gifts_Button"));
        Assert.Equal("seven-1", Text(gifts.SevenDaysGifts, 1));
    }

    [Fact]
    public void AnEventOtherThanInitChangesNothing()
    {
        Post("on_HxDailLoginGift", "Refresh", null);

        Assert.Null(Text(gifts.DailLoginGiftsItems[0], 1));
    }

    [Fact]
    public void ShowOpensTheWindowAndHideRemovesTheBagAfterTheHideClip()
    {
        GameObject bag = new GameObject("Bag(Clone)");
        // Hiding this window destroys the "Bag(Clone)" object rather than the window itself.
        AssertShowAndHide("on_HxDailLoginGiftsShowClose", window.animation, bag);
    }
}
