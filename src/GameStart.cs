/// <summary>
/// Holds one static flag, GameFirstIn, that any code can read or set.
/// </summary>
public class GameStart {
	public static bool GameFirstIn;
}
