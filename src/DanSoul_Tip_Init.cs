/*
 * Shows a text tip when a "ShowTips" notification arrives, writing EventParam into the label and
 * moving this object to (0, 0, 18).
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class DanSoul_Tip_Init  : MonoBehaviour {
	public virtual void  Awake (){
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDanSoulShowTip");
	}
	public virtual void  on_HxDanSoulShowTip ( Notification e ){
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "ShowTips")) {
			string tipText = Std.@string(Reflect.field(e.data, "EventParam"));
			ColorTextMain tipLabel = (ColorTextMain)(transform.Find("DanSoul_Des_instruct_equip_drug_tips").GetComponent("ColorTextMain"));
			tipLabel.change_text(tipText);
			// Layer 2 stays set while the tip shows, and the TipHide button in DanSoul_OnClick
			// sets it back to 1.
			ClickLayer.NowClickLayer = 2;
			transform.localPosition = new Vector3(0, 0, 18);
		}
	}
}
