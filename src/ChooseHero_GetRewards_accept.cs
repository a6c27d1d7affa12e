/*
 * On release, builds an event record marking a reward-receive click and resets five option images.
 * It then posts the record through the default notification center as "main_on_event" and restarts
 * the component found on re_btn.
 */
using UnityEngine;
using haxe.lang;
using DynamicObject = haxe.lang.DynamicObject;

[System.Serializable]
public class ChooseHero_GetRewards_accept : MonoBehaviour {
	private DynamicObject ev;
	public Transform[] init_xy;
	public Transform re_btn;
	public Transform gr_btn;
	public virtual void  on_release() {
		this.ev = new DynamicObject();
		Reflect.setField(this.ev, "EventThingsName", "ReceiveReward");
		Reflect.setField(this.ev, "EventNode", "PointHero");
		Reflect.setField(this.ev, "EventType", "click");
		Reflect.setField(this.ev, "EventFrom", "UIPointHero");
		Reflect.setField(this.ev, "EventParam", null);
		// init_xy needs at least five entries, each carrying a ChooseHero_option_image_accept
		// component, or the index or the null cast throws here.
		for (int i = 0; i < 5; i++) {
			ChooseHero_option_image_accept xy = (ChooseHero_option_image_accept) this.init_xy[i].GetComponent("ChooseHero_option_image_accept");
			xy.reset_xy();
			xy.slect_ani_pos1();
			xy.set_flag(2);
		}
		// Posting comes after all five images are reset.
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", this.ev);
		ChooseHero_Change_PointHero change_cs = (ChooseHero_Change_PointHero) this.re_btn.GetComponent("ChooseHero_Change_PointHero");
		change_cs.reset_Start (true);
	}
	public virtual void  Main() {}
}
