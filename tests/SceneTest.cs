/*
 * Shared test base: each test gets a reset engine, click layer and window id, plus a Recorder that
 * plays the logic side by observing five notification names. The assembly attribute makes tests
 * run one at a time, because all of them share this static state. Post sends events as the
 * Recorder, and the assertion helpers check window show and hide and the contents of
 * main_on_event.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The logic side in a test: records what the scripts send it.</summary>
public class Recorder : MonoBehaviour
{
    /// <summary>
    /// Each name has a handler method of the same name below.
    /// </summary>
    public static readonly string[] Names = { "main_on_event", "system_tip_show_text", "reconnect_server_show_tip", "set_all_to_no_login", "load_scence_from_main_scence" };
    public readonly List<Notification> Got = new List<Notification>();

    public void Awake()
    {
        foreach (string name in Names) NotificationCenter.DefaultCenter().AddObserver(this, name);
    }

    private void main_on_event(Notification e) => Got.Add(e);
    private void system_tip_show_text(Notification e) => Got.Add(e);
    private void reconnect_server_show_tip(Notification e) => Got.Add(e);
    private void set_all_to_no_login(Notification e) => Got.Add(e);
    private void load_scence_from_main_scence(Notification e) => Got.Add(e);

    /// <summary>
    /// main_on_event entries show their EventThingsName, and the others show their notification
    /// name, e.g. {set_all_to_no_login, load_scence_from_main_scence}.
    /// </summary>
    public string[] Things => Got.Select(n => n.name == "main_on_event" ? (string)Reflect.field(n.data, "EventThingsName") : n.name).ToArray();
}

/// <summary>Each test starts on an empty scene with the shared state reset.</summary>
public abstract class SceneTest
{
    protected readonly Recorder Logic;

    protected SceneTest()
    {
        // The Recorder is created after the reset, so it is not cleared along with the old scene.
        Engine.Reset();
        ClickLayer.NowClickLayer = 0;
        Und3WindowId.WIN_id = 0;
        Logic = new GameObject("Logic").AddComponent<Recorder>();
    }

    /// <summary>
    /// The Recorder is the sender, and Host.Event wraps the event name and parameter.
    /// </summary>
    protected void Post(string name, string thingsName, object param) =>
        NotificationCenter.DefaultCenter().PostNotification(Logic, name, Host.Event(thingsName, param));

    /// <summary>
    /// If path does not exist, Find returns null and GetComponent throws a NullReferenceException.
    /// </summary>
    protected static T Get<T>(GameObject root, string path) where T : Component => root.transform.Find(path).GetComponent<T>();

    /// <summary>Show raises the clicks to layer 1; Hide drops them to 0 and removes gone after the hide clip.</summary>
    protected void AssertShowAndHide(string name, Animation animation, UnityEngine.Object gone)
    {
        Post(name, "Show", null);
        Assert.Equal(1, ClickLayer.NowClickLayer);
        Assert.True(animation.IsPlaying("Windows_Show"));
        Post(name, "Hide", null);
        Assert.Equal(0, ClickLayer.NowClickLayer);
        Assert.True(animation.IsPlaying("Windows_Hide"));
        // Runs to one step before the clip ends to see gone still alive, then one more step to see
        // it removed.
        Engine.Run(animation.clip.length - Engine.Step);
        Assert.True(gone != null);
        Engine.Run(Engine.Step);
        Assert.True(gone == null);
    }

    /// <summary>Checks a main_on_event: {EventType, EventNode, EventFrom, EventThingsName, EventParam}.</summary>
    protected static void AssertEvent(Notification e, string node, string from, string thingsName, object param)
    {
        Assert.Equal("main_on_event", e.name);
        // EventType must always be "click".
        Assert.Equal(new[] { "click", node, from, thingsName }, new[] { "EventType", "EventNode", "EventFrom", "EventThingsName" }.Select(f => (string)Reflect.field(e.data, f)));
        Assert.Equal(param, Reflect.field(e.data, "EventParam"));
    }
}
