/*
 * Turns a button press into an action. on_release builds an event tagged click, DanSoul and
 * UIDanSoul, then acts on ButtonName. It posts a View request with a stat number or a Hide request
 * on main_on_event, or hides the tip directly.
 */
using UnityEngine;

[System.Serializable]
public class DanSoul_OnClick  : MonoBehaviour {
	/// <summary>
	/// Set per button; any name other than the six checked in on_release makes it do nothing.
	/// </summary>
	public string ButtonName;
	public virtual void  on_release (){
		haxe.lang.DynamicObject evt = new haxe.lang.DynamicObject();
		Reflect.setField(evt, "EventType", "click");
		Reflect.setField(evt, "EventNode", "DanSoul");
		Reflect.setField(evt, "EventFrom", "UIDanSoul");
		
		// The four view buttons send EventParam 2, 3, 1 and 4 for attack, defence, qixue and
		// speed.
		if (ButtonName == "AttackView") {
			Reflect.setField(evt, "EventParam", 2);
			Reflect.setField(evt, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
		}
		else if (ButtonName == "DefenceView") {
			Reflect.setField(evt, "EventParam", 3);
			Reflect.setField(evt, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
		}
		else if (ButtonName == "QixueView") {
			Reflect.setField(evt, "EventParam", 1);
			Reflect.setField(evt, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
		}
		else if (ButtonName == "SpeedView") {
			Reflect.setField(evt, "EventParam", 4);
			Reflect.setField(evt, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
		}
		else if (ButtonName == "Close") {
			Reflect.setField(evt, "EventThingsName", "Hide");
			Reflect.setField(evt, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
		}
		else if (ButtonName == "TipHide") {
			ClickLayer.NowClickLayer = 1;
			transform.parent.localPosition = new Vector3(-1000, -1000, -1000);
		}
	}
}
