// The start: plays the engine's and the logic side's part around the DanSoul window.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>The logic side: prints each event a window sends it.</summary>
public class LogicSide : MonoBehaviour
{
    /// <summary>
    /// Runs when AddComponent wakes the behaviour, registering it so every notification named
    /// main_on_event reaches the method of that name below.
    /// </summary>
    public void Awake() => NotificationCenter.DefaultCenter().AddObserver(this, "main_on_event");

    public void main_on_event(Notification e)
    {
        // Reads the five event fields by name from the dynamic payload and prints them in this
        // fixed order as one comma-separated line.
        Console.WriteLine("main_on_event: " + string.Join(", ", Array.ConvertAll(
            new[] { "EventType", "EventNode", "EventFrom", "EventThingsName", "EventParam" }, key => Std.@string(Reflect.field(e.data, key)))));
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        // Exit codes: 2 for a wrong argument count, 1 when the window is still open at the end, 0
        // when it was destroyed.
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- example/dansoul.json");
            return 2;
        }
        // The parsed JSON goes unchanged into the Init event's payload below.
        object param = haxe.Json.parse(File.ReadAllText(args[0]));
        // Created before the window so its observer is registered before any window event is
        // posted.
        LogicSide logic = new GameObject("Logic").AddComponent<LogicSide>();
        GameObject window = Host.DanSoulWindow();
        window.SetActive(true);
        NotificationCenter center = NotificationCenter.DefaultCenter();

        center.PostNotification(logic, "on_HxDanSoulShowClose", Host.Event("Show", null));
        Console.WriteLine("Show: click layer " + ClickLayer.NowClickLayer + ", Windows_Show playing " + window.animation.IsPlaying("Windows_Show"));
        center.PostNotification(logic, "on_HxDanSoul_Init", Host.Event("Init", param));
        foreach (string stat in Host.DanSoulStats)
        {
            // Each stat's bar is found by name; a missing one makes the print below throw.
            Transform bar = window.transform.Find(stat + "_Progress_Bar");
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: \"{1}\", \"{2}\", bar x scale {3}, sprite width {4}",
                stat, Text(window, stat + "_Lv_Title"), Text(window, stat + "_Progress_Num"), bar.localScale.x,
                ((The_2D_Tile_Sprite_MeshUV)bar.GetComponent("The_2D_Tile_Sprite_MeshUV")).SpriteWidth));
        }
        center.PostNotification(logic, "on_HxDanSoulShowTip", Host.Event("ShowTips", "丹魂可提升属性"));
        Transform tip = window.transform.Find("DanSoul_Tip");
        Console.WriteLine("ShowTips: \"" + Text(tip.gameObject, "DanSoul_Des_instruct_equip_drug_tips") + "\", click layer "
            + ClickLayer.NowClickLayer + ", tip z " + tip.localPosition.z);
        Click(window, "AttackView");
        Click(window, "Close");
        center.PostNotification(logic, "on_HxDanSoulShowClose", Host.Event("Hide", null));
        Console.WriteLine("Hide: click layer " + ClickLayer.NowClickLayer + ", Windows_Hide playing " + window.animation.IsPlaying("Windows_Hide"));
        while (window != null && Time.time < 5) Engine.Run(Engine.Step);
        Console.WriteLine(window == null ? string.Format(CultureInfo.InvariantCulture, "window destroyed after {0:0.00} s", Time.time) : "window still open");
        return window == null ? 0 : 1;
    }

    /// <summary>
    /// Transform.Find gives null for a missing child, so a wrong name throws here.
    /// </summary>
    private static string Text(GameObject window, string name) => ((TextMesh)window.transform.Find(name).GetComponent(typeof(TextMesh))).text;

    /// <summary>
    /// Calls on_release directly, standing in for a completed tap on that button.
    /// </summary>
    private static void Click(GameObject window, string button)
    {
        Console.WriteLine("click " + button);
        ((DanSoul_OnClick)window.transform.Find(button).GetComponent("DanSoul_OnClick")).on_release();
    }
}
