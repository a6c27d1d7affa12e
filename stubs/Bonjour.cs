// Stand-in for the platform SDK's bridge (Bonjour), a sign-in service that is not rebuilt: it keeps
// the flags the SDK would hold and counts the calls that ask the SDK to act, so a run can see them.
public static class Bonjour
{
    /// <summary>The session id of the signed-in player; a run sets it.</summary>
    public static string PlayerID = "";
    public static bool TestFlag;
    public static int LoginCalls;
    public static int SwitchAccountCalls;
    private static bool communityFlag;
    private static bool switchAccountFlag;

    public static string getPlayerID() => PlayerID;
    public static bool Get_testflag() => TestFlag;
    public static bool Get_community_f() => communityFlag;
    public static void Set_community_f(bool value) => communityFlag = value;
    public static bool Get_switchaccount() => switchAccountFlag;
    public static void Set_switchaccount(bool value) => switchAccountFlag = value;
    public static void login() => LoginCalls++;
    public static void U3dNdSwitchAccount() => SwitchAccountCalls++;
}
