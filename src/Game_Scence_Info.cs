/// <summary>
/// Which scene is open; the scene loader sets GameNowScence.
/// </summary>
public class Game_Scence_Info {
	public const int LoadingScenceNum = 1;
	public const int ServerSelectScenceNum = 2;
	public const int MainScenceNum = 3;
	public static int GameNowScence = 0;
	public static bool is_in_main_scence (){
		return GameNowScence == MainScenceNum;
	}
}
