/*
 * hide_loading builds a dynamic event with the five fields EventType, EventNode, EventFrom,
 * EventThingsName and EventParam, and posts it as main_on_event through the default
 * NotificationCenter, where observers such as LogicSide read it; ios_in_91_set_openid only stores
 * the id.
 */
using UnityEngine;

/// <summary>
/// The sign-in screen's state, on the object "GUI".
/// </summary>
[System.Serializable]
public class SignInOut_State_Machine : MonoBehaviour {
	public const int CHANGE_ACCOUNT_STATE = 3;
	public static int STATE_MACHINE = 0;
	public string OpenId;
	public virtual void hide_loading (){
		haxe.lang.DynamicObject evt = new haxe.lang.DynamicObject();
		Reflect.setField(evt, "EventType", "click");
		Reflect.setField(evt, "EventNode", "Loding_Send");
		Reflect.setField(evt, "EventFrom", "UISignInOut");
		Reflect.setField(evt, "EventThingsName", "Hide");
		Reflect.setField(evt, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
	}
	public virtual void ios_in_91_set_openid ( string openId ){
		OpenId = openId;
	}
}
