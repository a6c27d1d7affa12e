/// <summary>
/// The layer that takes clicks now: a window raises it while it is open, and a button whose layer
/// differs does not answer.
/// </summary>
public class ClickLayer {
	public static int NowClickLayer = 0;
}
