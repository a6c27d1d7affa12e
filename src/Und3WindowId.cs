/// <summary>
/// The id of the open window; the window manager sets it.
/// </summary>
public class Und3WindowId {
	public static int WIN_id = 0;
	public static int Get_WIN_id (){
		return WIN_id;
	}
}
