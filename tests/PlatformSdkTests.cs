/*
 * Exercises the Android message receiver, which takes SDK callbacks as "flag|value" strings. It
 * runs against the static Bonjour flags and counters, the sign-in state machine and a small local
 * HTTP server that answers the id lookup. The constructor resets every static it touches, since
 * statics outlive a test, and points MAIN_SERVER_LINK at the server on a free loopback port.
 * Dispose stops the server. Events reach the test through the Recorder, so each case checks the
 * notifications sent and the state left behind.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class PlatformSdkTests : SceneTest, IDisposable
{
    private readonly AndroidMsgReceiver receiver;
    private readonly SignInOut_State_Machine gui;
    private readonly UcIdServer server;

    public PlatformSdkTests()
    {
        GameObject msg = new GameObject("MyMsgObj");
        receiver = msg.AddComponent<AndroidMsgReceiver>();
        msg.AddComponent<Android_Ask_Quit_Page_Show>();
        gui = new GameObject("GUI").AddComponent<SignInOut_State_Machine>();
        // The server-select scene is the default here; some tests switch scene to reach the other
        // branches.
        Game_Scence_Info.GameNowScence = Game_Scence_Info.ServerSelectScenceNum;
        (Bonjour.PlayerID, Bonjour.TestFlag, Bonjour.LoginCalls, Bonjour.SwitchAccountCalls) = ("42", false, 0, 0);
        Bonjour.Set_community_f(false);
        Bonjour.Set_switchaccount(false);
        (SignInOut_State_Machine.STATE_MACHINE, GameStart.GameFirstIn, SHUserInfo.UcNickName) = (0, false, "");
        int port = FreePort();
        server = new UcIdServer(port);
        server.Start();
        SHUserInfo.MAIN_SERVER_LINK = "http://127.0.0.1:" + port + "/game?zone=1";
    }

    public void Dispose() => server.Stop();

    /// <summary>
    /// Port 0 lets the system choose a free loopback port, which is read and then released for the
    /// server to take.
    /// </summary>
    private static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private void AssertLoaderHidden(Notification e) => AssertEvent(e, "Loding_Send", "UISignInOut", "Hide", null);

    [Fact]
    public void InitDoneHidesTheLoaderAndAsksTheSdkToLogIn()
    {
        // Done hides the loader and calls both the login and the switch-account hook exactly once.
        receiver.anroid_91_U3dNdInitSDK("Done");

        AssertLoaderHidden(Assert.Single(Logic.Got));
        Assert.Equal((1, 1), (Bonjour.LoginCalls, Bonjour.SwitchAccountCalls));
    }

    [Fact]
    public void InitFailureTellsThePlayerAndOutsideServerSelectNoGuiIsFound()
    {
        receiver.anroid_91_U3dNdInitSDK("Fail");
        Assert.Equal("<s:0.042><c:ffff00>UC平台初始化失败", Assert.Single(Logic.Got).data);

        // Outside the server-select scene, Done still calls login but sends no hide event. A
        // refused login sends nothing either; it only gives the clicks back at layer 1.
        Game_Scence_Info.GameNowScence = Game_Scence_Info.LoadingScenceNum;
        receiver.anroid_91_U3dNdInitSDK("Done");
        receiver.anroid_91_U3dNdLogin("false|0");
        Assert.Single(Logic.Got);
        Assert.Equal((1, 1), (Bonjour.LoginCalls, ClickLayer.NowClickLayer));
    }

    [Fact]
    public void LoginAsksTheServerForTheUcIdAndKeepsIt()
    {
        // With TestFlag set, the expected open id and nickname are the ones the local server
        // returns for id 42.
        Bonjour.TestFlag = true;
        receiver.anroid_91_U3dNdLogin("true|42");

        Assert.Equal("uc42", gui.OpenId);
        Assert.Equal("sandbox-42", SHUserInfo.UcNickName);
        Notification tip = Assert.Single(Logic.Got);
        Assert.Equal(("system_tip_show_text", "<s:0.042><c:ffff00>登陆成功"), (tip.name, (string)tip.data));
    }

    [Fact]
    public void LoginRefusedGivesClicksBackAndHidesTheLoader()
    {
        receiver.anroid_91_U3dNdLogin("false|cancelled");

        Assert.Equal(1, ClickLayer.NowClickLayer);
        AssertLoaderHidden(Assert.Single(Logic.Got));
    }

    [Fact]
    public void ARefusedIdOrAServerThatDoesNotAnswerAsksToReconnect()
    {
        // The refused id of 0 is cleared first. After that, an empty player id and an unanswered
        // request each send one reconnect tip, and no open id is kept.
        receiver.anroid_91_U3dNdLogin("false|0");
        Logic.Got.Clear();
        Bonjour.PlayerID = "";
        receiver.anroid_91_U3dNdLogin("true|");
        server.Stop();
        Bonjour.PlayerID = "42";
        receiver.anroid_91_U3dNdLogin("true|42");

        Assert.Equal(new[] { "reconnect_server_show_tip", "reconnect_server_show_tip" }, Logic.Things);
        Assert.Null(gui.OpenId);
    }

    [Fact]
    public void ExitPlatformClearsTheCommunityFlag()
    {
        Bonjour.Set_community_f(true);
        receiver.anroid_91_U3dNdExitPlatform("0");

        Assert.False(Bonjour.Get_community_f());
        // Every event sent is the loader hide, and there is at least one.
        Assert.All(Logic.Got, AssertLoaderHidden);
        Assert.NotEmpty(Logic.Got);
    }

    [Fact]
    public void SwitchAccountInTheMainSceneReloadsThroughTheLoadingScene()
    {
        Game_Scence_Info.GameNowScence = Game_Scence_Info.MainScenceNum;
        Bonjour.Set_switchaccount(true);
        // A switch code other than 1 is ignored.
        receiver.anroid_91_U3dNdSwitchAccount("2|x");
        Assert.Empty(Logic.Got);

        receiver.anroid_91_U3dNdSwitchAccount("1|x");

        Assert.False(Bonjour.Get_switchaccount());
        Assert.Equal(SignInOut_State_Machine.CHANGE_ACCOUNT_STATE, SignInOut_State_Machine.STATE_MACHINE);
        Assert.True(GameStart.GameFirstIn);
        Assert.Equal(new[] { "set_all_to_no_login", "load_scence_from_main_scence" }, Logic.Things);
        object load = Logic.Got[1].data;
        // The load request names the loading scene as the next scene and asks to disconnect.
        Assert.Equal((Game_Scence_Info.LoadingScenceNum, true), ((int)Reflect.field(load, "NextScene"), (bool)Reflect.field(load, "IfDisconnect")));
    }

    [Fact]
    public void SwitchAccountOutsideTheMainSceneResetsTheLoginAndHidesTheLoader()
    {
        Game_Scence_Info.GameNowScence = Game_Scence_Info.LoadingScenceNum;
        // In the loading scene only set_all_to_no_login is sent. In server select the loader is
        // also hidden, so the second call adds the events at 1 and 2.
        receiver.anroid_91_U3dNdSwitchAccount("1|x");
        Assert.Equal(new[] { "set_all_to_no_login" }, Logic.Things);

        Game_Scence_Info.GameNowScence = Game_Scence_Info.ServerSelectScenceNum;
        receiver.anroid_91_U3dNdSwitchAccount("1|x");

        Assert.Equal(SignInOut_State_Machine.CHANGE_ACCOUNT_STATE, SignInOut_State_Machine.STATE_MACHINE);
        Assert.False(GameStart.GameFirstIn);
        Assert.Equal("set_all_to_no_login", Logic.Things[1]);
        AssertLoaderHidden(Logic.Got[2]);
    }

    [Fact]
    public void PurchaseResultHidesTheChargeLoader()
    {
        receiver.kNdCPBuyResultNotification("1|order");

        AssertEvent(Assert.Single(Logic.Got), "Loding_Send", "UIChargeLoading", "Hide", null);
    }

    [Fact]
    public void QuitDialogHoldsTheClicksAndGivesBackTheLastOutsideLayer()
    {
        // The quit button asks the application to quit.
        new GameObject("quit").AddComponent<Android_Ask_Quit_Btn_Clicked>().on_release();
        Assert.True(Application.quitRequested);

        ClickLayer.NowClickLayer = 3;
        GameObject dialog = new GameObject("AskQuit");
        Android_Ask_Quit_Cancle_Btn_Clicked cancel = Host.Child(dialog, "Cancel").AddComponent<Android_Ask_Quit_Cancle_Btn_Clicked>();
        cancel.Parent_win = dialog;
        // Each step with the dialog open forces the layer to 10. Cancel gives back the last other
        // layer seen, 5 here, and destroys the dialog.
        Engine.Run(Engine.Step);
        Assert.Equal(10, ClickLayer.NowClickLayer);
        ClickLayer.NowClickLayer = 5;
        Engine.Run(Engine.Step);
        Assert.Equal(10, ClickLayer.NowClickLayer);

        cancel.on_release();
        Assert.Equal(5, ClickLayer.NowClickLayer);
        Assert.True(dialog == null);
    }
}
