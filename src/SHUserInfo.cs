/// <summary>
/// The signed-in user's settings. MAIN_SERVER_LINK is the game server's address, a setting.
/// </summary>
public class SHUserInfo {
	public static string MAIN_SERVER_LINK = "http://127.0.0.1:8080/game?";
	// The id request's query, appended to MAIN_SERVER_LINK cut before "?".
	public static string UcGetIdCode = "?act=uc_get_id";
	public static string UcNickName = "";
}
