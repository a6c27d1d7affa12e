/// <summary>
/// Bundles the sender, the notification name and a free-form data payload for one posted message.
/// </summary>
public class Notification {
	public UnityEngine.Object sender;
	public string name;
	public object data;
	public Notification ( UnityEngine.Object sender , string name , object data ){
		this.sender = sender;
		this.name = name;
		this.data = data;
	}
}
