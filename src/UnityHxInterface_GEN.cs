/*
 * Runs a turntable prize screen and the Android platform callbacks. ActivityTurn_Thing_Cut builds
 * a list of 33 slot transforms on Awake and fills each slot from a dynamic record. While window 64
 * is open, its FixedUpdate moves a highlight around the ring, first in a fast phase and then in a
 * slow phase. The slow phase ends when the highlight lands on trunLastNum. The button components
 * post "main_on_event" notifications with DynamicObject payloads. AndroidMsgReceiver splits SDK
 * callback strings on "|" and, after a login, fetches an account id over HTTP and parses the JSON
 * reply.
 */
using System;
using System.Collections;
using haxe.lang;
using UnityEngine;

[System.Serializable]
public class ActivityTurn_Thing_Cut : MonoBehaviour {
	/// <summary>
	/// Holds slot Transforms for indexes 0 to 32, cast back to Transform on every read;
	/// HxTattooTurn_Create_all_tattoo fills it and Deleate_AllTableturn empties it.
	/// </summary>
	System.Collections.ArrayList AllTableturn=null;
	public Transform turn_now;
	public Transform TableTurn_move_frame;
	public Transform Table_turn_select;
	/// <summary>
	/// select_start turns on the fast phase in FixedUpdate and isTurnLast the slow phase; time_s
	/// counts FixedUpdate ticks within the current phase and is reset to 0 at each handover.
	/// </summary>
	public bool select_start=false;
	public String trunType;
	/// <summary>
	/// trunLastNum is the slot where the slow phase stops; trunType picks the result path in
	/// HxTattooGetData, and only "One" or "Many" do anything.
	/// </summary>
	public int trunLastNum=0;
	public int time_s=0;
	/// <summary>
	/// turnNum grows by one per highlight step and is never reset here; its remainder modulo 33
	/// picks the slot.
	/// </summary>
	public int turnNum=0;
	private bool isTurnLast=false;
	public virtual void HxTattooTurn_Create_all_tattoo () {
		this.AllTableturn = new System.Collections.ArrayList();
		// Looks up children "ActivityTurn_common0" to "ActivityTurn_common32"; if one is missing,
		// Find returns null, the .transform access throws, and the list is left partly filled.
		for (int i = 0; i < 33; i++) {
			String slotName = Boo.Lang.Runtime.RuntimeServices.op_Addition("ActivityTurn_common", i);
			Transform slot = this.transform.Find(slotName).transform;
			this.AllTableturn.Add(slot);
		}
	}
	/// <summary>
	/// Runs before other scripts call in, so AllTableturn exists when HxTableTurnInit and set_turn
	/// index it.
	/// </summary>
	public virtual void Awake () {
		this.HxTattooTurn_Create_all_tattoo();
	}
	
	/// <summary>
	/// num must be a valid index from 0 to 32; the fields read from slotInfo are Num, Map.X, Map.Y,
	/// SampleId and Index.
	/// </summary>
	public virtual void HxTableTurnInit (int num, DynamicObject slotInfo) {
		Transform tableturn_p = ((Transform) (this.AllTableturn[num]));
		Transform btn_p = tableturn_p.FindChild(@"ActivityTurn_common_btn");
		ActivityTurn_click_good good_p = ((ActivityTurn_click_good) (btn_p.GetComponent(@"ActivityTurn_click_good")));
		Transform text_p = tableturn_p.FindChild(@"Num_Text");
		TextMesh text_script = ((TextMesh) (text_p.GetComponent(@"TextMesh")));
		int text_num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(slotInfo, @"Num"));
		// The count label appears only above one: Num 3 shows "x3", while Num 1 or 0 clears the
		// label.
		if (text_num > 1) {
			text_script.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("x", text_num);
		}
		else {
			text_script.text = String.Empty;
		}
		The_2D_Tile_Sprite_MeshUV tile_sprite = ((The_2D_Tile_Sprite_MeshUV) (btn_p.GetComponent(@"The_2D_Tile_Sprite_MeshUV")));
		// Map.X and Map.Y choose a tile in the sprite sheet; set_mesh_uv applies them, so it has
		// to come after both assignments.
		tile_sprite.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(slotInfo, @"Map"), @"X"));
		tile_sprite.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(slotInfo, @"Map"), @"Y"));
		tile_sprite.set_mesh_uv();
		object sample_id = Reflect.field(slotInfo, @"SampleId");
		// SampleId may arrive as a non-string value such as a number, so it is coerced before the
		// cast.
		if (!(sample_id is String)) {
			sample_id = Boo.Lang.Runtime.RuntimeServices.Coerce(sample_id, typeof(String));
		}
		// The button keeps this Index; an Index of -1 makes its on_release post nothing.
		good_p.set_Prop_param(((String) (sample_id)), Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(slotInfo, @"Index")));
	}
	
	/// <summary>
	/// Puts the frame on the won slot and copies that slot's tile, then tweens it for 0.5 s. It
	/// waits 0.8 s so the tween can finish, then moves the frame to y -40 and turn_now to y -20,
	/// and posts TurnEnd in between.
	/// </summary>
	public virtual IEnumerator Hxmove_postion (Vector3 v_p, int x, int y) {
		this.TableTurn_move_frame.position = v_p;
		The_2D_Tile_Sprite_MeshUV script_p = ((The_2D_Tile_Sprite_MeshUV) (this.TableTurn_move_frame.GetComponent(@"The_2D_Tile_Sprite_MeshUV")));
		script_p.SpriteX = x;
		script_p.SpriteY = y;
		script_p.set_mesh_uv();
		TweenPositionObject pos = new TweenPositionObject();
		pos.tweenValue = new Vector3(3.227196f, 2.240368f, 20);
		pos.totalTime = 0.5f;
		UnityTween tween = ((UnityTween) (this.TableTurn_move_frame.GetComponent(@"UnityTween")));
		tween.TweenPosition(pos);
		yield return new WaitForSeconds(0.8f);
		Vector3 framePos = this.TableTurn_move_frame.position;
		framePos.y = -40;
		this.TableTurn_move_frame.position = framePos;
		this.sendHxTattooData();
		Vector3 turnNowPos = this.turn_now.position;
		turnNowPos.y = -20;
		this.turn_now.position = turnNowPos;
	}
	
	/// <summary>
	/// Clears both phase flags so FixedUpdate stops moving the highlight, then snaps the highlight
	/// onto num. After 1 s it flies the frame out from that slot.
	/// </summary>
	public virtual IEnumerator HxTattooGet (int num) {
		this.select_start = false;
		this.isTurnLast = false;
		this.time_s = 0;
		Transform tableturn_p = ((Transform) (this.AllTableturn[num]));
		The_2D_Tile_Sprite_MeshUV slotSprite = ((The_2D_Tile_Sprite_MeshUV) (tableturn_p.FindChild(@"ActivityTurn_common_btn").GetComponent(@"The_2D_Tile_Sprite_MeshUV")));
		this.setFinalPosition(num);
		yield return new WaitForSeconds(1);
		// SpriteX and SpriteY are floats on the component and are truncated to int for
		// Hxmove_postion.
		this.StartCoroutine_Auto(this.Hxmove_postion(tableturn_p.position, ((int) (slotSprite.SpriteX)), ((int) (slotSprite.SpriteY))));
	}
	
	/// <summary>
	/// Puts the highlight back on slot 0, and after 2 s turns the fast phase back on with trunType
	/// forced to "One"; num is not read.
	/// </summary>
	public virtual IEnumerator HxTattooGetTwo (int num) {
		this.isTurnLast = false;
		this.setFinalPosition(0);
		yield return new WaitForSeconds(2);
		this.time_s = 0;
		this.select_start = true;
		this.trunType = @"One";
	}
	
	/// <summary>
	/// "One" plays the animated result via HxTattooGet; "Many" skips the animation; any other value
	/// does nothing.
	/// </summary>
	public virtual void HxTattooGetData (String typed, int index) {
		if (typed == @"One") {
			this.StartCoroutine_Auto(this.HxTattooGet(index));
		}
		else {
			// Stops both phases, posts TurnEnd right away and moves turn_now down to y -20, with
			// no frame animation.
			if (typed == @"Many") {
				this.select_start = false;
				this.isTurnLast = false;
				this.time_s = 0;
				this.sendHxTattooData();
				Vector3 turnNowPos = this.turn_now.position;
				turnNowPos.y = -20;
				this.turn_now.position = turnNowPos;
			}
		}
	}
	
	public virtual void setFinalPosition (int num) {
		Transform turn_p = ((Transform) (this.AllTableturn[num]));
		// The highlight sits just left of and below the slot; subtracting -4 on z adds 4 to z.
		// set_turn uses the same offset.
		Vector3 winpos_p = (turn_p.position - new Vector3(0.122786f, 0.104459f, -4));
		this.Table_turn_select.position = winpos_p;
	}
	
	/// <summary>
	/// DestroyImmediate removes the slot objects at once, and after Clear any index into the list
	/// throws until it is rebuilt.
	/// </summary>
	public virtual void Deleate_AllTableturn () {
		for (int i = 0; i < AllTableturn.Count; i++) {
			Transform slot = ((Transform) (this.AllTableturn[i]));
			UnityEngine.Object.DestroyImmediate(slot.gameObject);
		}
		this.AllTableturn.Clear();
	}
	
	public virtual void set_turn () {
		this.turnNum++;
		// This works out l = turnNum mod 33. For turnNum 5: i is 0 and l is 5. For turnNum 34: i
		// is 1 and l is 34 - 33 = 1. For turnNum 33: it is not above 33, so l stays 0.
		int i = this.turnNum / 33;
		int l = 0;
		if (this.turnNum > (33 * i)) {
			if (i > 0) {
				l = this.turnNum - 33 * i;
			}
			else {
				l = turnNum;
			}
		}
		Transform turn_p = ((Transform) (this.AllTableturn[l]));
		Vector3 winpos_p = (turn_p.position - new Vector3(0.122786f, 0.104459f, -4));
		this.Table_turn_select.position = winpos_p;
		// Only the slow phase can stop on trunLastNum; the fast phase passes over it.
		if (this.isTurnLast) {
			if (l == trunLastNum) {
				this.HxTattooGetData(trunType, trunLastNum);
			}
		}
	}
	
	public virtual void sendHxTattooData () {
		DynamicObject data_msg = new DynamicObject();
		Reflect.setField(data_msg, @"EventType", @"click");
		Reflect.setField(data_msg, @"EventNode", @"TurnTable");
		Reflect.setField(data_msg, @"EventFrom", @"UITurnTable");
		Reflect.setField(data_msg, @"EventThingsName", @"TurnEnd");
		Reflect.setField(data_msg, @"EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, @"main_on_event", data_msg);
	}
	
	public virtual void FixedUpdate () {
		// The wheel only moves while window id 64 is current; any other window pauses it without
		// resetting time_s.
		if (Und3WindowId.Get_WIN_id() == 64) {
			if (this.select_start) {
				this.time_s++;
				// In the fast phase, ticks 2, 4 and so on up to 18 each move one step, which is 9
				// steps. Ticks 20 to 100 each move one step, which is 81 more.
				if (this.time_s < 20) {
					if (this.time_s % 2 == 0) {
						this.set_turn();
					}
				}
				else {
					if (this.time_s >= 20) {
						this.set_turn();
					}
				}
				// At tick 100 control passes to the slow phase, and the isTurnLast block below
				// already runs in this same tick, so slow tick 1 is counted at once.
				if (this.time_s == 100) {
					this.select_start = false;
					this.isTurnLast = true;
					this.time_s = 0;
				}
			}
			if (this.isTurnLast) {
				this.time_s++;
				// The slow phase steps on ticks 3, 6 and so on up to 99, which is 33 steps or one
				// full lap, so it reaches every slot including trunLastNum.
				if (this.time_s < 100) {
					if (this.time_s % 3 == 0) {
						this.set_turn();
					}
				}
			}
		}
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class ActivityTurn_click_good : MonoBehaviour {
	/// <summary>
	/// Set by set_Prop_param from HxTableTurnInit with SampleId and Index; it is null until then.
	/// </summary>
	DynamicObject p = null;
	public virtual void set_Prop_param (String _id, int _index) {
		this.p = new DynamicObject();
		Reflect.setField(this.p, @"SampleId", _id);
		Reflect.setField(this.p, @"Index", _index);
	}
	
	public virtual void on_release () {
		// Index -1 marks a slot with nothing to click; any other Index posts GoodsClick with p as
		// EventParam.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(this.p, @"Index"), -1)) {
			DynamicObject data_msg = new DynamicObject();
			Reflect.setField(data_msg, @"EventType", @"click");
			Reflect.setField(data_msg, @"EventNode", @"TurnTable");
			Reflect.setField(data_msg, @"EventFrom", @"UITurnTable");
			Reflect.setField(data_msg, @"EventThingsName", @"GoodsClick");
			Reflect.setField(data_msg, @"EventParam", this.p);
			NotificationCenter.DefaultCenter().PostNotification(this, @"main_on_event", data_msg);
		}
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class ActivityTurn_get_Hide : MonoBehaviour {
	/// <summary>
	/// Posts a Hide event from UIGoodGet with no parameter.
	/// </summary>
	public virtual void on_release () {
		DynamicObject data_msg = new DynamicObject();
		Reflect.setField(data_msg, @"EventType", @"click");
		Reflect.setField(data_msg, @"EventNode", @"TurnTable");
		Reflect.setField(data_msg, @"EventFrom", @"UIGoodGet");
		Reflect.setField(data_msg, @"EventThingsName", @"Hide");
		Reflect.setField(data_msg, @"EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, @"main_on_event", data_msg);
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class ActivityTurn_now_Button_Down_RT : MonoBehaviour {
	/// <summary>
	/// Posts TurnNow from UITurnTable.
	/// </summary>
	public virtual void on_release () {
		DynamicObject data_msg = new DynamicObject();
		Reflect.setField(data_msg, @"EventType", @"click");
		Reflect.setField(data_msg, @"EventNode", @"TurnTable");
		Reflect.setField(data_msg, @"EventFrom", @"UITurnTable");
		Reflect.setField(data_msg, @"EventThingsName", @"TurnNow");
		Reflect.setField(data_msg, @"EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, @"main_on_event", data_msg);
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class ActivityTurn_time_Down_RT : MonoBehaviour {
	/// <summary>
	/// time is set in the inspector. Awake maps 5, 10 and 50 to mark index t = 0, 1 and 2; any
	/// other value leaves t at -1, so on_release matches no mark.
	/// </summary>
	public int time = -1;
	public Transform Tattoo_turn_tattoo_button_T;
	public Transform Tattoo_turn_T;
	ActivityTurn_Button_Down_RT tattoo_btn = null;
	ActivityTurn_Init Tattoo_turn_accept_p = null;
	public int t = -1;
	public virtual void Awake () {
		this.tattoo_btn = ((ActivityTurn_Button_Down_RT) (this.Tattoo_turn_tattoo_button_T.GetComponent(@"ActivityTurn_Button_Down_RT")));
		this.Tattoo_turn_accept_p = ((ActivityTurn_Init) (this.Tattoo_turn_T.GetComponent(@"ActivityTurn_Init")));
		if (this.time == 5) {
			t = 0;
		}
		else {
			if (this.time == 10) {
				t = 1;
			}
			else {
				if (this.time == 50) {
					t = 2;
				}
			}
		}
	}
	
	public virtual void on_release () {
		for (int i = 0; i < 3; i++) {
			if (i == t) {
				// A mark at y 0 counts as selected. Clicking it hides the mark and sets the button
				// time to 1; otherwise the mark is shown and the button gets this.time. The other
				// marks are always hidden, so at most one shows.
				if (Tattoo_turn_accept_p.select_s[i].localPosition.y == 0) {
					this.tattoo_btn.time = 1;
					Vector3 markPos = Tattoo_turn_accept_p.select_s[i].localPosition;
					markPos.y = -20;
					Tattoo_turn_accept_p.select_s[i].localPosition = markPos;
				}
				else {
					this.tattoo_btn.time = this.time;
					Vector3 markPos = Tattoo_turn_accept_p.select_s[i].localPosition;
					markPos.y = 0;
					Tattoo_turn_accept_p.select_s[i].localPosition = markPos;
				}
			}
			else {
				Vector3 markPos = Tattoo_turn_accept_p.select_s[i].localPosition;
				markPos.y = -20;
				Tattoo_turn_accept_p.select_s[i].localPosition = markPos;
			}
		}
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class ActivityTurn_tip_move : MonoBehaviour {
	public GameObject ParentObject;
	public virtual void on_release () {
		// Moves the parent off screen instead of destroying it, and sets the click layer back to
		// 1.
		this.ParentObject.transform.localPosition = new Vector3(0, (-1000), 0);
		ClickLayer.NowClickLayer = 1;
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class AndroidMsgReceiver : MonoBehaviour {
	SignInOut_State_Machine SignInOut_p = null;
	Android_Ask_Quit_Page_Show Android_Ask_p = null;
	public virtual void Awake () {
		this.Android_Ask_p = ((Android_Ask_Quit_Page_Show) (this.gameObject.GetComponent(@"Android_Ask_Quit_Page_Show")));
	}
	
	/// <summary>
	/// SignInOut_p is looked up lazily, and only in the server-select scene. In any other scene it
	/// can stay null, which is why callers test it before use.
	/// </summary>
	public virtual void null_check () {
		if (Game_Scence_Info.GameNowScence == Game_Scence_Info.ServerSelectScenceNum) {
			if (this.SignInOut_p == null) {
				this.SignInOut_p = ((SignInOut_State_Machine) (UnityEngine.GameObject.Find(@"GUI").GetComponent(@"SignInOut_State_Machine")));
			}
		}
	}
	
	/// <summary>
	/// "Done" hides the loading screen and starts login and account switching; any other result
	/// shows a failure tip.
	/// </summary>
	public virtual void anroid_91_U3dNdInitSDK (String _result) {
		if (_result == @"Done") {
			null_check();
			if (SignInOut_p) {
				SignInOut_p.hide_loading();
			}
			Bonjour.login();
			Bonjour.U3dNdSwitchAccount();
		}
		else {
			NotificationCenter.DefaultCenter().PostNotification(this, @"system_tip_show_text", Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.042><c:ffff00>", "UC平台初始化失败"));
		}
	}
	
	public virtual void anroid_91_U3dNdLogin (String _result) {
		String[] split = new String[]{@"|"};
		// Only tokens[0] is read. "false" sets the click layer back to 1 and hides loading, "true"
		// starts the id lookup, and any other value is ignored.
		String[] tokens = _result.Split(split, global::System.StringSplitOptions.None);
		null_check();
		if (tokens[0] == @"false") {
			ClickLayer.NowClickLayer = 1;
			if (SignInOut_p) {
				SignInOut_p.hide_loading();
			}
		}
		else if (tokens[0] == @"true") {
			StartCoroutine_Auto(this.get_uc_id(Bonjour.getPlayerID(), Bonjour.Get_testflag()));
		}
	}
	
	public virtual void anroid_91_U3dNdCheckUpdate (String _data) {
	}
	
	public virtual void Hide_charge_loading () {
		DynamicObject data_msg = new DynamicObject();
		Reflect.setField(data_msg, @"EventType", @"click");
		Reflect.setField(data_msg, @"EventNode", @"Loding_Send");
		Reflect.setField(data_msg, @"EventFrom", @"UIChargeLoading");
		Reflect.setField(data_msg, @"EventThingsName", @"Hide");
		Reflect.setField(data_msg, @"EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, @"main_on_event", data_msg);
	}
	
	public virtual void kNdCPBuyResultNotification (String _data) {
		String[] split = new String[]{@"|"};
		String[] data = _data.Split(split, global::System.StringSplitOptions.None);
		// Every buy result, whatever its content, only hides the charge loading.
		Hide_charge_loading();
	}
	
	public virtual void anroid_91_U3dNdExitPlatform (String _result) {
		null_check();
		if (Bonjour.Get_community_f()) {
			Bonjour.Set_community_f(false);
			if (SignInOut_p) {
				SignInOut_p.hide_loading();
			}
		}
		if (SignInOut_p) {
			SignInOut_p.hide_loading();
		}
	}
	
	public virtual void anroid_91_U3dNdSwitchAccount (String _data) {
		String[] split = new String[]{@"|"};
		String[] tokens = _data.Split(split, global::System.StringSplitOptions.None);
		// Only "1" acts. In the main scene it sets up a move to the loading scene with
		// IfDisconnect and GameFirstIn set to true; elsewhere it marks the change-account state
		// and hides loading.
		if (tokens[0] == @"1") {
			if (Bonjour.Get_switchaccount()) {
				Bonjour.Set_switchaccount(false);
			}
			if (Game_Scence_Info.is_in_main_scence()) {
				DynamicObject sceneParam = new DynamicObject();
				Reflect.setField(sceneParam, @"NextScene", Game_Scence_Info.LoadingScenceNum);
				SignInOut_State_Machine.STATE_MACHINE = SignInOut_State_Machine.CHANGE_ACCOUNT_STATE;
				NotificationCenter.DefaultCenter().PostNotification(this, @"set_all_to_no_login", null);
				Reflect.setField(sceneParam, @"IfDisconnect", true);
				GameStart.GameFirstIn = true;
				NotificationCenter.DefaultCenter().PostNotification(this, @"load_scence_from_main_scence", sceneParam);
			}
			else {
				SignInOut_State_Machine.STATE_MACHINE = SignInOut_State_Machine.CHANGE_ACCOUNT_STATE;
				NotificationCenter.DefaultCenter().PostNotification(this, @"set_all_to_no_login", null);
				null_check();
				if (SignInOut_p) {
					SignInOut_p.hide_loading();
				}
			}
		}
	}
	
	public virtual IEnumerator get_uc_id (String Sid, bool IsDebugMode) {
		String[] stringSeparators = new String[]{@"?"};
		// The URL is the part of MAIN_SERVER_LINK before its first "?" followed by UcGetIdCode.
		String[] result = SHUserInfo.MAIN_SERVER_LINK.Split(stringSeparators, global::System.StringSplitOptions.None);
		String _link = Boo.Lang.Runtime.RuntimeServices.op_Addition(result[0], SHUserInfo.UcGetIdCode);
		WWWForm form = new WWWForm();
		form.AddField(@"sid", Sid);
		if (IsDebugMode) {
			form.AddField(@"sandbox", "1");
		}
		else {
			form.AddField(@"sandbox", "0");
		}
		WWW www = new WWW(_link, form);
		while(!www.isDone && www.error == null) yield return www;
		if (www.error != null) {
			NotificationCenter.DefaultCenter().PostNotification(this, @"reconnect_server_show_tip", null);
		}
		else {
			string Result = UnityEngine.WWW.UnEscapeURL(www.text);
			object parsed = haxe.Json.parse(Result);
			// The reply is coerced to a DynamicObject. A code of 0 means success, and then
			// result.ucid and result.nickName are read.
			if (!(parsed is DynamicObject)) {
				parsed = Boo.Lang.Runtime.RuntimeServices.Coerce(parsed, typeof(DynamicObject));
			}
			DynamicObject response = (DynamicObject) parsed;
			int code = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(response, @"code"));
			if (code != 0) {
				NotificationCenter.DefaultCenter().PostNotification(this, @"reconnect_server_show_tip", null);
			}
			else {
				// This relies on SignInOut_p, which null_check set in anroid_91_U3dNdLogin before
				// this coroutine started.
				SignInOut_p.ios_in_91_set_openid(Reflect.field(Reflect.field(response, @"result"), @"ucid").ToString());
				SHUserInfo.UcNickName = Reflect.field(Reflect.field(response, @"result"), @"nickName").ToString();
				NotificationCenter.DefaultCenter().PostNotification(this, @"system_tip_show_text", Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.042><c:ffff00>", "登陆成功"));
			}
		}
	}
	
	public virtual void BPMiniPlatformExit (String retcode) {
	}
	
	public virtual void Update () {
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class Android_Ask_Quit_Btn_Clicked : MonoBehaviour {
	public virtual void on_release () {
		// Quits the running player; Unity ignores this call inside the Editor.
		Application.Quit();
	}
	
	public virtual void Main () {
	}
	
}
[System.Serializable]
public class Android_Ask_Quit_Cancle_Btn_Clicked : MonoBehaviour {
	/// <summary>
	/// OldClickLayer keeps the click layer to restore when the dialog closes.
	/// </summary>
	int OldClickLayer = 0;
	public GameObject Parent_win = null;
	bool UpdateLayer = false;
	[System.NonSerialized]
	public static int MyClickLayer = 10;
	/// <summary>
	/// Saves the current layer and starts holding the click layer at MyClickLayer (10).
	/// </summary>
	public virtual void Awake () {
		OldClickLayer = ClickLayer.NowClickLayer;
		this.UpdateLayer = true;
	}
	
	public virtual void on_release () {
		this.UpdateLayer = false;
		this.android_ask_quit_page_destroy();
	}
	
	/// <summary>
	/// Clearing UpdateLayer stops Update from holding layer 10. The saved layer is passed to the
	/// page script on MyMsgObj before Parent_win is destroyed.
	/// </summary>
	public virtual void android_ask_quit_page_destroy () {
		this.UpdateLayer = false;
		Android_Ask_Quit_Page_Show script_p = ((Android_Ask_Quit_Page_Show) (GameObject.Find(@"MyMsgObj").GetComponent(@"Android_Ask_Quit_Page_Show")));
		script_p.android_ask_quit_clicklayer_return(OldClickLayer);
		UnityEngine.Object.DestroyImmediate(this.Parent_win);
	}
	
	public virtual void Update () {
		// Each frame, any layer other than 10 is saved as the one to restore, and then the layer
		// is set to 10 again while UpdateLayer is true.
		if (ClickLayer.NowClickLayer != MyClickLayer) {
			OldClickLayer = ClickLayer.NowClickLayer;
		}
		if (this.UpdateLayer) {
			ClickLayer.NowClickLayer = MyClickLayer;
		}
	}
	
	public virtual void Main () {
	}
	
}
