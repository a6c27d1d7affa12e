/*
 * Builds a CrossServerWar window by hand from empty GameObjects. Each part is named and equipped
 * the way the bracket script finds it, and the tests check what the script does when notifications
 * are posted to it. The window is assembled inactive and activated only once every template is
 * set, so the scripts start on a complete tree and lay out the empty bracket at once. SetUp fills
 * the shared data with 32 users and one race list per stage, and Init posts the "Init" event. Of,
 * Cell and Statuses then read the results back through the child names that Prefab creates.
 */
using System;
using System.Linq;
using haxe.lang;
using UnityEngine;
using Xunit;

public class CrossServerWarTests : SceneTest
{
    private readonly GameObject window;
    private readonly CrossServerWar_Data data;
    private readonly CrossServerWar_Init war;

    public CrossServerWarTests()
    {
        // The window is kept inactive while components are added, so none of them wakes up before
        // the templates below are assigned.
        window = new GameObject("CrossServerWar(Clone)");
        window.SetActive(false);
        data = window.AddComponent<CrossServerWar_Data>();
        data.Color_Material = Enumerable.Range(0, 9).Select(i => new Material { name = "colour" + i }).ToArray();
        war = window.AddComponent<CrossServerWar_Init>();
        // Each template gets children named template name plus suffix, such as
        // "PlayerNameItem_ComeFrom" with a text mesh. The tests later find clones called
        // playerItem0 to playerItem31 and read these children by the same names.
        war.UserNameList_T = Prefab("PlayerNameItem", "_ComeFrom:text", "_text:text", "_Bg:click");
        war.ListGuestStatu16_T = Prefab("SixteenItem", "_up:sprite", "_down:sprite", "_state:button");
        war.ListGuestStatu8_T = Prefab("EightItem", "_up:sprite", "_down:sprite", "_state:button");
        war.ListGuestStatu4_T = Prefab("FourItem", "_up:sprite", "_down:sprite", "_state:button");
        // Index 0 is the final's guest box with its left and right lines; indices 1 and 2 share
        // the "Final_Second" layout.
        war.final02_01_T = new[] { Prefab("Final_Guest", "_State:button", "_line_left:sprite", "_left_down:sprite", "_line_right:sprite", "_right_down:sprite"),
            Prefab("Final_Second", "_State:button", "_Guest_up:sprite", "_Guest_down:sprite"), Prefab("Final_Second", "_State:button", "_Guest_up:sprite", "_Guest_down:sprite") };
        war.warTime = Enumerable.Range(0, 3).Select(i => Part(window, "warTime" + i, "text").transform).ToArray();
        war.warTag = Enumerable.Range(0, 3).Select(i => Part(window, "warTag" + i, "sprite").transform).ToArray();
        war.currentText_T = Part(window, "currentText", "text").transform;
        war.Champion_T = Prefab("Champion", "_Head_Bmp:sprite", "_Name:text");
        // The champion's head needs a click event so the full-bracket test can read the winner's
        // uid from it.
        war.Champion_T.Find("Champion_Head_Bmp").gameObject.AddComponent<CrossServerWar_Click_Event>();
        war.Vs_T = Part(window, "Vs", "text").transform;
        war.Title_T = Part(window, "Title", "sprite").transform;
        GameObject list = Part(window, "List", "");
        // The list and the start point inside it are both moved off the origin, so the start point
        // has a world position that the opening test can measure item offsets from.
        list.transform.localPosition = new Vector3(-5, -3, 2);
        war.UserListStartPoint_T = Part(list, "UserListStartPoint", "").transform;
        war.UserListStartPoint_T.localPosition = new Vector3(1, 1, 0);
        war.sendUpBtn_T = Part(window, "sendUpBtn", "").transform;
        war.sendUpBtn_T.gameObject.AddComponent<GuiButton>();
        Part(war.sendUpBtn_T.gameObject, "CrossServerWar_warSet_Text", "text");
        war.isGuessTag_T = Part(window, "isGuessTag", "").transform;
        window.SetActive(true);
    }

    /// <summary>
    /// Creates a named child and adds components by kind: "sprite" a tile sprite, "text" a text
    /// mesh and renderer, "button" the state button and "click" a click event. An empty or unknown
    /// kind leaves the child bare.
    /// </summary>
    private GameObject Part(GameObject parent, string name, string kind)
    {
        GameObject part = Host.Child(parent, name);
        if (kind == "sprite") Host.Sprite(part);
        if (kind == "text") { part.AddComponent<TextMesh>(); part.AddComponent<MeshRenderer>(); }
        if (kind == "button") part.AddComponent<CrossServerWar_Button_Down_RT>();
        if (kind == "click") part.AddComponent<CrossServerWar_Click_Event>();
        return part;
    }

    private Transform Prefab(string name, params string[] parts)
    {
        GameObject prefab = Part(window, name, "");
        // Every spec is "suffix:kind", so Prefab("SixteenItem", "_up:sprite") adds a sprite child
        // called "SixteenItem_up".
        foreach (string[] part in parts.Select(p => p.Split(':'))) Part(prefab, name + part[0], part[1]);
        return prefab.transform;
    }

    /// <summary>
    /// Ids are numbered by step, so Ids(4, 8) gives u0, u8, u16 and u24.
    /// </summary>
    private static object[] Ids(int count, int step) => Enumerable.Range(0, count).Select(i => (object)("u" + i * step)).ToArray();

    private static DynamicObject Obj(params (string, object)[] fields)
    {
        DynamicObject obj = new DynamicObject();
        foreach ((string name, object value) in fields) Reflect.setField(obj, name, value);
        return obj;
    }

    private void SetUp(int stages)
    {
        // Thirty-two users, u0 to u31, with matching names and areas; gender alternates 0 and 1
        // and quality cycles from 1 to 6.
        data.userInfo = Enumerable.Range(0, 32).Select(i => (object)Obj(("uid", "u" + i), ("nickname", "name" + i), ("areaname", "area" + i),
            ("soul", ""), ("gender", i % 2), ("quality", i % 6 + 1))).ToArray();
        data.final32Info = Ids(32, 1);
        string[] names = { "final32", "final16", "final08", "final04", "final02", "final01" };
        // Stage s lists 32 >> s ids spaced 1 << s apart. So final16 is u0, u2 … u30, final02 is u0
        // and u16, and final01 is u0 alone, meaning u0 wins every round. stages picks how many of
        // the six names are present, so SetUp(1) gives final32 only.
        data.raceInfo = Obj(Enumerable.Range(0, stages).Select(s => (names[s], (object)Ids(32 >> s, 1 << s))).ToArray());
    }

    /// <summary>
    /// Posts "Init" with three fixed round times and the given race, round and user status.
    /// raceguess is null unless a guess is given; then it carries the guess as guesswinner.
    /// </summary>
    private void Init(string race, int round, string status, string guess = null) =>
        Post("send_CrossWar_Click_Event", "Init", Obj(("matchinfo", Obj(("race", race), ("round", round), ("userstatus", status),
            ("roundtime1", "10:00"), ("roundtime2", "12:00"), ("roundtime3", "14:00"))), ("raceguess", guess == null ? null : Obj(("guesswinner", guess)))));

    /// <summary>
    /// Finds a generated item by name and reads one of its children. "playerItemN" uses the
    /// "PlayerNameItem" prefix; any other name drops its trailing digits, so ("SixteenItem8",
    /// "_state") reads "SixteenItem_state" under SixteenItem8.
    /// </summary>
    private T Of<T>(string item, string child) where T : Component => Get<T>(GameObject.Find(item), (item.StartsWith("player") ? "PlayerNameItem" : item.TrimEnd("0123456789".ToCharArray())) + child);
    private static float[] Cell(Transform obj) => new[] { obj.GetComponent<The_2D_Tile_Sprite_MeshUV>().SpriteX, obj.GetComponent<The_2D_Tile_Sprite_MeshUV>().SpriteY };
    private float[] Statuses(string item, int count) => Enumerable.Range(0, count).Select(i => Of<CrossServerWar_Button_Down_RT>(item + i, "_state").status).ToArray();

    /// <summary>
    /// Before any Init, the script has already cloned 32 player items and 16, 8 and 4 bracket boxes
    /// under the start point's parent, and has parked the champion out of view.
    /// </summary>
    [Fact]
    public void OpeningBuildsTheBracketUnderTheStartPointsParent()
    {
        Transform start = war.UserListStartPoint_T;
        Transform item20 = GameObject.Find("playerItem20").transform;
        // Item 20 is placed at a fixed offset from the start point's world position, so moving
        // List or the start point moves the whole bracket with it.
        Assert.Equal(start.position.x - 0.0735621f + 6.173562f, item20.position.x, 4);
        Assert.Equal(start.position.y + 1.2f, item20.position.y, 4);
        Assert.Equal(0.8852115f, item20.Find("PlayerNameItem_ComeFrom").localPosition.x);
        foreach ((string name, int count) in new[] { ("playerItem", 32), ("SixteenItem", 16), ("EightItem", 8), ("FourItem", 4) })
        {
            Assert.All(Enumerable.Range(0, count), i => Assert.Same(start.parent, GameObject.Find(name + i).transform.parent));
            Assert.Null(GameObject.Find(name + count));
        }
        Assert.Equal(-100, war.Champion_T.localPosition.y);
    }

    [Fact]
    public void InitFillsTheFinishedBracketUpToTheChampion()
    {
        SetUp(6);
        Init("A-02-01", 2, "in");

        // The progress text is a fixed prefix followed by whatever race_type returns for the race
        // code.
        Assert.Equal("当前进度：" + data.race_type("A-02-01"), ((TextMesh)war.currentText_T.GetComponent(typeof(TextMesh))).text);
        Assert.Equal(new[] { 465f, 465f, 443f }, war.warTag.Select(t => Cell(t)[0]));
        Assert.Equal(new[] { "10:00", "12:00", "14:00" }, war.warTime.Select(t => t.GetComponent<TextMesh>().text));
        for (int i = 0; i < 32; i++)
        {
            Assert.Equal(("name" + i, "area" + i), (Of<TextMesh>("playerItem" + i, "_text").text, Of<TextMesh>("playerItem" + i, "_ComeFrom").text));
            // u0 won every stage in SetUp, so only its name takes material 5; every other name
            // takes 8.
            Assert.Same(data.Color_Material[i == 0 ? 5 : 8], Of<MeshRenderer>("playerItem" + i, "_text").material);
            Assert.Equal("u" + i, Of<CrossServerWar_Click_Event>("playerItem" + i, "_Bg").uid);
        }
        Assert.Equal(new[] { 213f, 916f }, Cell(GameObject.Find("SixteenItem0").transform.Find("SixteenItem_up")));
        Assert.Equal(new[] { 156f, 916f }, Cell(GameObject.Find("SixteenItem8").transform.Find("SixteenItem_up")));
        Assert.Equal(new[] { 230f, 838f }, Cell(GameObject.Find("EightItem0").transform.Find("EightItem_up")));
        Assert.Equal(new[] { 225f, 752f }, Cell(GameObject.Find("FourItem0").transform.Find("FourItem_up")));
        Assert.Equal(new[] { 160f, 763f }, Cell(war.final02_01_T[1].Find("Final_Second_Guest_up")));
        CrossServerWar_Button_Down_RT final = war.final02_01_T[0].Find("Final_Guest_State").GetComponent<CrossServerWar_Button_Down_RT>();
        // The final's state button holds the two final02 entries, u0 above and u16 below, along
        // with the race code and round 2 as its status.
        Assert.Equal(("u0", "u16", "A-02-01", 2f), (final.get_id_up(), final.get_id_down(), final.race, final.status));
        Assert.Equal(new[] { 160f, 763f }, Cell(war.final02_01_T[0].Find("Final_Guest_line_left")));
        Assert.Equal(new[] { 255f, 754f }, Cell(war.final02_01_T[0].Find("Final_Guest_left_down")));
        Assert.Equal(0, Cell(war.final02_01_T[0].Find("Final_Guest_line_right"))[0]);
        // Once final01 is present, the champion moves from y -100 to 0 and shows u0's name and
        // uid.
        Assert.Equal(0, war.Champion_T.localPosition.y);
        Assert.Equal("name0", war.Champion_T.Find("Champion_Name").GetComponent<TextMesh>().text);
        Assert.Equal("u0", war.Champion_T.Find("Champion_Head_Bmp").GetComponent<CrossServerWar_Click_Event>().uid);
        Assert.False(war.Vs_T.renderer.enabled);
        Assert.Equal(0, war.sendUpBtn_T.GetComponent<GuiButton>().MyClickLayer);
        Assert.Same(data.Color_Material[8], war.sendUpBtn_T.Find("CrossServerWar_warSet_Text").renderer.material);
    }

    /// <summary>
    /// With only final32 known and the user not yet applied, all sixteen boxes take status 1. A
    /// guess raises them to 2 and moves the guess tag next to the guessed entrant.
    /// </summary>
    [Fact]
    public void SignUpStageOpensTheSixteenBoxesAndAGuessMarksItsEntrant()
    {
        SetUp(1);
        Init("G-00-32", 0, "unapply");

        Assert.Equal(0, war.sendUpBtn_T.GetComponent<GuiButton>().MyClickLayer);
        Assert.Same(data.Color_Material[8], war.sendUpBtn_T.Find("CrossServerWar_warSet_Text").renderer.material);
        Assert.Equal(Enumerable.Repeat(1f, 16), Statuses("SixteenItem", 16));
        Assert.Equal(Enumerable.Repeat(0f, 8), Statuses("EightItem", 8));
        Assert.Equal(-100, war.isGuessTag_T.position.x);

        Init("G-00-32", 0, "unapply", "u20");
        Assert.Equal(Enumerable.Repeat(2f, 16), Statuses("SixteenItem", 16));
        Assert.Equal(Enumerable.Repeat(0f, 4), Statuses("FourItem", 4));
        Vector3 item = GameObject.Find("playerItem20").transform.position;
        Assert.Equal((item.x + 0.5f, item.y - 0.1f, item.z), (war.isGuessTag_T.position.x, war.isGuessTag_T.position.y, war.isGuessTag_T.position.z));
        // localRotation.z is the quaternion component, not an angle in degrees.
        Assert.Equal(0.265f, war.isGuessTag_T.localRotation.z);

        // A guess that matches no entrant, or a missing final32 list, leaves the tag parked at x
        // -100.
        Init("G-00-32", 0, "unapply", "u99");
        Assert.Equal(-100, war.isGuessTag_T.position.x);
        data.final32Info = null;
        Init("G-00-32", 0, "unapply", "u20");
        Assert.Equal(-100, war.isGuessTag_T.position.x);
    }

    /// <summary>
    /// A null matchinfo, and any event name other than "Init", leave the texts and the user state
    /// untouched.
    /// </summary>
    [Fact]
    public void InitWithoutMatchInfoOrUnderAnotherNameChangesNothing()
    {
        SetUp(6);
        Post("send_CrossWar_Click_Event", "Init", Obj(("matchinfo", null)));
        Post("send_CrossWar_Click_Event", "Refresh", Obj(("matchinfo", Obj(("race", "A-02-01")))));

        Assert.Null(war.currentText_T.GetComponent<TextMesh>().text);
        Assert.Null(Of<TextMesh>("playerItem0", "_text").text);
        Assert.Null(data.UserState);
    }

    [Fact]
    public void InitWithoutUserOrEntrantListsStoresTheStagesAndFillsNoItem()
    {
        SetUp(6);
        data.userInfo = null;
        Init("A-02-01", 2, "in");
        data.isGuessStatu = false;
        (data.userInfo, data.final32Info) = (data.final32Info, null);
        Init("A-02-01", 2, "in");

        Assert.True(data.isGuessStatu);
        Assert.Null(Of<TextMesh>("playerItem0", "_text").text);
        Assert.Equal(-100, war.Champion_T.localPosition.y);
    }

    [Fact]
    public void AChampionMissingFromTheUsersThrows()
    {
        SetUp(6);
        // u99 is not among the 32 users, so looking up the champion fails with an
        // InvalidCastException.
        Reflect.setField(data.raceInfo, "final01", new object[] { "u99" });

        Assert.Throws<InvalidCastException>(() => Init("A-02-01", 2, "in"));
    }

    [Fact]
    public void ClosingDestroysEveryGeneratedItem()
    {
        war.cleanArray();

        Assert.Null(GameObject.Find("playerItem0"));
        Assert.Null(GameObject.Find("FourItem3"));
        Assert.Empty(war.AllPlayerItems32.Cast<object>().Concat(war.AllPlayerc16.Cast<object>()).Concat(war.AllPlayerc8.Cast<object>()).Concat(war.AllPlayerc4.Cast<object>()));
    }

    /// <summary>
    /// The hero panel is built with three head maps whose renderers all start disabled, so the
    /// asserts show which ones the script turns on.
    /// </summary>
    [Fact]
    public void HeroInfoFillsTheLeadAndAlliesThenShowsAndCloses()
    {
        ClickLayer.NowClickLayer = 1;
        GameObject panel = new GameObject("HeroInfo");
        panel.SetActive(false);
        panel.AddComponent<CrossServerWar_HeroInfo_Check_ShowHide>();
        Host.WindowAnimation(panel, "Battle_Array_Hero_Info_Page_Show", "Battle_Array_Hero_Info_Page_Hide");
        string[] parts = { "Name:text", "Head_Bmp:sprite", "Fight:text", "Level:text", "Quan:text", "Soul:text", "Career:sprite", "Strengthen:text",
            "Level1:sprite", "Level2:sprite", "Level3:sprite", "Level4:sprite" };
        for (int map = 0; map < 3; map++)
        {
            GameObject head = Part(panel, "HeadMap" + map, "");
            foreach (string[] part in parts.Select(p => p.Split(':'))) Part(head, "Battle_Array_Hero_Info_" + part[0], part[1]).GetComponent<MeshRenderer>().enabled = false;
        }
        panel.SetActive(true);
        // Positional fighter record: name at 1, lead flag at 2, stars at 3, strengthen at 5, level
        // 55 at 6, fight 12345 at 7, soul at 9 and the head cell as JSON at 10.
        object[] Fighter(string name, int lead, int stars, object strengthen, string soul) =>
            new object[] { "1", name, lead, stars, 4, strengthen, 55, 12345, 2, soul, "{\"X\":100,\"Y\":200}" };

        // The lead is passed second, yet it is expected in HeadMap0, with the allies in HeadMap1
        // and HeadMap2 in their given order.
        Post("on_HeroInfoCheckInit", "HeroInfoInit", Obj(("heroinfo", new object[] { Fighter("ally1", 0, 2, 5, ""), Fighter("lead", 1, 3, 0, "XUANWU"), Fighter("ally2", 0, 1, 0, "") })));

        T In<T>(int map, string part) where T : Component => Get<T>(panel, "HeadMap" + map + "/Battle_Array_Hero_Info_" + part);
        Assert.Equal(("lead", "战斗力： 12345", "个人等级： 55", "橙", "附魂等级：飞廉"),
            (In<TextMesh>(0, "Name").text, In<TextMesh>(0, "Fight").text, In<TextMesh>(0, "Level").text, In<TextMesh>(0, "Quan").text, In<TextMesh>(0, "Soul").text));
        Assert.Same(data.Color_Material[4], In<MeshRenderer>(0, "Name").material);
        Assert.Equal(new[] { 166f, 0f }, Cell(In<Transform>(0, "Head_Bmp")));
        Assert.Equal(new[] { 72f, 0f }, Cell(In<Transform>(0, "Career")));
        // Three stars enable Level1 to Level3 and leave Level4 off.
        Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(1, 4).Select(star => In<MeshRenderer>(0, "Level" + star).enabled));
        Assert.Equal(("ally1", "5", "ally2", ""), (In<TextMesh>(1, "Name").text, In<TextMesh>(1, "Strengthen").text, In<TextMesh>(2, "Name").text, In<TextMesh>(2, "Strengthen").text));
        Assert.Equal(new[] { 100f, 200f }, Cell(In<Transform>(1, "Head_Bmp")));
        Assert.True(In<MeshRenderer>(1, "Head_Bmp").enabled && In<MeshRenderer>(2, "Career").enabled && In<MeshRenderer>(1, "Level2").enabled);
        Assert.False(In<MeshRenderer>(1, "Level3").enabled);

        Assert.Equal(4, ClickLayer.NowClickLayer);
        Assert.True(panel.animation.IsPlaying("Battle_Array_Hero_Info_Page_Show"));
        Engine.Run(0.18f);
        Assert.Empty(Logic.Got);
        Engine.Run(0.02f);
        AssertEvent(Assert.Single(Logic.Got), "Loding_Send", "UICrossServerWar", "Hide", null);

        Post("on_HeroInfoCheckShowClose", "Hide", null);
        Assert.True(panel.animation.IsPlaying("Battle_Array_Hero_Info_Page_Hide"));
        // The click layer stays at 4 until the hide clip's full length has passed. Then it falls
        // back to the 1 it had before showing, and the panel is destroyed.
        Engine.Run(panel.animation.clip.length - Engine.Step);
        Assert.Equal(4, ClickLayer.NowClickLayer);
        Engine.Run(Engine.Step);
        Assert.Equal(1, ClickLayer.NowClickLayer);
        // Unity's overloaded == reports a destroyed object as null.
        Assert.True(panel == null);
    }
}
