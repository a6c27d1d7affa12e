/*
 * Fills a daily login gift window from a dynamic event object and shows or hides that window.
 * Awake fills the y offsets in array_pos and subscribes to two notifications. on_HxDailLoginGift
 * passes "Init" events and their EventParam to on_HxDailLoginGift_Init. That method writes sprite
 * coordinates and gift names into the children of DailLoginGiftsItems, ThreeDaysGifts and
 * SevenDaysGifts, and moves their buttons. on_HxDailLoginGiftsShowClose sets
 * ClickLayer.NowClickLayer and plays the window animations; on hide it waits for the clip to
 * finish and then destroys the object named Bag(Clone).
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DailyLoginGiftsInit  : MonoBehaviour{
	/// <summary>
	/// Holds one transform per day, indexed by that day's position in the DailGifts array. It needs
	/// at least as many entries as that array, or the index lookup in on_HxDailLoginGift_Init
	/// throws.
	/// </summary>
	public Transform[] DailLoginGiftsItems;
	public Transform ThreeDaysGifts;
	public Transform SevenDaysGifts;
	/// <summary>
	/// Holds the y positions used by on_HxDailLoginGift_Init: index 0 for the three-day and
	/// seven-day buttons, 1 for the gift pictures and 2 for the gift names.
	/// </summary>
	public float[] array_pos;
	public virtual void  Awake (){
		// The array is allocated and filled here, so any values set in the inspector are replaced
		// when Awake runs.
		array_pos = new float[5];
		array_pos[0] = 3.736891f;
		array_pos[1] = 3.160297f;
		array_pos[2] = 3.512057f;
		array_pos[3] = 0.8954844f;
		array_pos[4] = 2.772495f;
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDailLoginGift");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDailLoginGiftsShowClose");
	}
	private  void  on_HxDailLoginGift ( Notification e ){
		// Only the "Init" action is handled, and any other EventThingsName is ignored.
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init")) {
			this.on_HxDailLoginGift_Init((haxe.lang.DynamicObject)(Reflect.field(e.data, "EventParam")));
		}
	}
	private  void  on_HxDailLoginGift_Init ( haxe.lang.DynamicObject param ){
		// param is read for DailGifts (an array of per-day objects), dailyStat as an int, the two
		// booleans and an optional ExtraGifts object.
		object dailyGifts = Reflect.field(param, "DailGifts");
		int dailyStat = RuntimeServices.UnboxInt32(Reflect.field(param, "dailyStat"));
		bool sevenDayStat = RuntimeServices.UnboxBoolean(Reflect.field(param, "sevenDayStat"));
		bool threeDayStat = RuntimeServices.UnboxBoolean(Reflect.field(param, "threeDayStat"));
		int dayCount = HxArray.getLength((Array)(dailyGifts));
		for (int day = 0; day < dayCount; day++) {
			object dayGifts = HxArray.getChildByIndex((Array)(dailyGifts), day);
			// Each day has exactly two gifts, gift1 and gift2, which fill the children whose names
			// end in 1 and 2.
			for (int index = 1; index < 3; index++) {
				object gift = Reflect.field(dayGifts, "gift" + index);
				haxe.lang.DynamicObject point = (haxe.lang.DynamicObject)(Reflect.field(gift, "Point"));
				The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)(DailLoginGiftsItems[day].FindChild("Dail_Login_Gifts_Item_pro_pic" + index).GetComponent("The_2D_Tile_Sprite_MeshUV"));
				sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(point, "X"));
				sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(point, "Y"));
				// set_mesh_uv is called only after both SpriteX and SpriteY are assigned, so it
				// works from the new coordinates.
				sprite.set_mesh_uv();
				ColorTextMain nameText = (ColorTextMain)(DailLoginGiftsItems[day].FindChild("Dail_Login_Gifts_Item_pro_Text" + index).GetComponent("ColorTextMain"));
				nameText.TextChangeDynamic = true;
				nameText.change_text(((string)(Reflect.field(gift, "Name"))));
			}
			// Buttons are moved only for days before the one numbered dailyStat. For example,
			// dailyStat 3 changes days 0 and 1, while day 2 and later keep their prefab positions.
			if ((day < (dailyStat - 1))) {
				Transform disabledButton = DailLoginGiftsItems[day].Find("Receive_Gifts_Disabled_Btn");
				Vector3 disabledPos = disabledButton.localPosition;
				disabledPos.y = 2.772495f;
				disabledButton.localPosition = disabledPos;
				Transform receiveButton = DailLoginGiftsItems[day].Find("Receive_Gifts_Button");
				Vector3 receivePos = receiveButton.localPosition;
				// The disabled button is moved to y 2.772495 and the receive button to y -21.
				receivePos.y = -21;
				receiveButton.localPosition = receivePos;
			}
		}
		// ExtraGifts, ThreeDays and SevenDays are each optional, and a missing or falsy field
		// skips that block.
		if (RuntimeServices.ToBool(Reflect.field(param, "ExtraGifts"))) {
			haxe.lang.DynamicObject extraGifts = (haxe.lang.DynamicObject)(Reflect.field(param, "ExtraGifts"));
			if (RuntimeServices.ToBool(Reflect.field(extraGifts, "ThreeDays"))) {
				haxe.lang.DynamicObject threeDays = (haxe.lang.DynamicObject)(Reflect.field(extraGifts, "ThreeDays"));
				// Each extra reward has three gifts, gift1 to gift3.
				for (int index = 1; index < 4; index++) {
					object gift = Reflect.field(threeDays, "gift" + index);
					haxe.lang.DynamicObject point = (haxe.lang.DynamicObject)(Reflect.field(gift, "Point"));
					The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)(ThreeDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_pic" + index).GetComponent("The_2D_Tile_Sprite_MeshUV"));
					sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(point, "X"));
					sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(point, "Y"));
					sprite.set_mesh_uv();
					Transform picture = ThreeDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_pic" + index);
					Vector3 picturePos = picture.localPosition;
					picturePos.y = array_pos[1];
					picture.localPosition = picturePos;
					Transform text = ThreeDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_Text" + index);
					Vector3 textPos = text.localPosition;
					textPos.y = array_pos[2];
					text.localPosition = textPos;
					ColorTextMain nameText = (ColorTextMain)(ThreeDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_Text" + index).GetComponent("ColorTextMain"));
					nameText.TextChangeDynamic = true;
					nameText.change_text(((string)(Reflect.field(gift, "Name"))));
					// threeDayStat decides which of the two buttons is placed at array_pos[0], and
					// the other keeps its prefab position. This runs once per gift and writes the
					// same value each time.
					if (threeDayStat) {
						Transform receiveButton = ThreeDaysGifts.FindChild("Receive_Gifts_Button");
						Vector3 receivePos = receiveButton.localPosition;
						receivePos.y = array_pos[0];
						receiveButton.localPosition = receivePos;
					}
					else {
						Transform disabledButton = ThreeDaysGifts.Find("Receive_Gifts_Disabled_Btn");
						Vector3 disabledPos = disabledButton.localPosition;
						disabledPos.y = array_pos[0];
						disabledButton.localPosition = disabledPos;
					}
				}
			}
			// Repeats the three-day steps for SevenDaysGifts, using sevenDayStat to choose the
			// button.
			if (RuntimeServices.ToBool(Reflect.field(extraGifts, "SevenDays"))) {
				haxe.lang.DynamicObject sevenDays = (haxe.lang.DynamicObject)(Reflect.field(extraGifts, "SevenDays"));
				for (int index = 1; index < 4; index++) {
					object gift = Reflect.field(sevenDays, "gift" + index);
					haxe.lang.DynamicObject point = (haxe.lang.DynamicObject)(Reflect.field(gift, "Point"));
					The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)(SevenDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_pic" + index).GetComponent("The_2D_Tile_Sprite_MeshUV"));
					sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(point, "X"));
					sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(point, "Y"));
					sprite.set_mesh_uv();
					Transform picture = SevenDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_pic" + index);
					Vector3 picturePos = picture.localPosition;
					picturePos.y = array_pos[1];
					picture.localPosition = picturePos;
					Transform text = SevenDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_Text" + index);
					Vector3 textPos = text.localPosition;
					textPos.y = array_pos[2];
					text.localPosition = textPos;
					ColorTextMain nameText = (ColorTextMain)(SevenDaysGifts.FindChild("Dail_Login_Gifts_Item_pro_Text" + index).GetComponent("ColorTextMain"));
					nameText.TextChangeDynamic = true;
					nameText.change_text(((string)(Reflect.field(gift, "Name"))));
					if (sevenDayStat) {
						Transform receiveButton = SevenDaysGifts.FindChild("Receive_Gifts_Button");
						Vector3 receivePos = receiveButton.localPosition;
						receivePos.y = array_pos[0];
						receiveButton.localPosition = receivePos;
					}
					else {
						Transform disabledButton = SevenDaysGifts.Find("Receive_Gifts_Disabled_Btn");
						Vector3 disabledPos = disabledButton.localPosition;
						disabledPos.y = array_pos[0];
						disabledButton.localPosition = disabledPos;
					}
				}
			}
		}
	}
	/// <summary>
	/// The body runs only when the returned iterator is stepped, for example by starting it as a
	/// coroutine, so the wait and destroy depend on that.
	/// </summary>
	private  System.Collections.IEnumerator on_HxDailLoginGiftsShowClose ( Notification e ){
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Show")) {
			// Show sets the click layer to 1 and Hide sets it back to 0, alongside the window
			// animations.
			ClickLayer.NowClickLayer = 1;
			gameObject.animation.Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(thingsName, "Hide")) {
			ClickLayer.NowClickLayer = 0;
			gameObject.animation.Play("Windows_Hide");
			// Waits the full length of the hide clip, so the animation finishes before the object
			// named Bag(Clone) is destroyed.
			yield return new WaitForSeconds(gameObject.animation["Windows_Hide"].clip.length);
			UnityEngine.Object.DestroyImmediate(GameObject.Find("Bag(Clone)"));
		}
	}
}
