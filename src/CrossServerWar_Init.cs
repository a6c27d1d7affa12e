/*
 * Builds a knockout bracket display for a 32-player cross-server contest and fills it from match
 * data held on a sibling CrossServerWar_Data component. Awake instantiates the name items and the
 * 16-, 8- and 4-slot match items, then registers for "send_CrossWar_Click_Event" notifications. An
 * "Init" notification caches the match info, sets the guess flags, and runs pageInit followed by
 * useInfo32_set. useInfo32_set fills the 32 names and the first-round buttons, sets each round's
 * button status, colours the names, and then draws the winner lines round by round. Each round's
 * draw step writes the advancing ids into the next round's buttons, so the rounds must be drawn in
 * order.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable()]
public class CrossServerWar_Init : MonoBehaviour {
	/// <summary>
	/// Prefab copied 32 times by creat_32, once per entrant name row.
	/// </summary>
	public Transform UserNameList_T;
	public Transform ListGuestStatu16_T;
	public Transform ListGuestStatu8_T;
	public Transform ListGuestStatu4_T;
	/// <summary>
	/// Index 0 must hold the child "Final_Guest_State" and the final lines, and indexes 1 and 2
	/// must each hold a "Final_Second_State" child, as used by useInfo1_init, useInfo2_init, draw_1
	/// and draw_2.
	/// </summary>
	public Transform[] final02_01_T;
	/// <summary>
	/// pageInit reads indexes 0 to 2 of both warTime and warTag, so each needs at least three
	/// entries.
	/// </summary>
	public Transform[] warTime;
	public Transform[] warTag;
	public Transform currentText_T;
	public Transform Champion_T;
	public Transform Vs_T;
	public Transform Title_T;
	public Transform UserListStartPoint_T;
	public Transform sendUpBtn_T;
	/// <summary>
	/// Marker placed on the entrant the local user guessed; set_guess_tag parks it at (-100, -100,
	/// -100) to hide it.
	/// </summary>
	public Transform isGuessTag_T;
	/// <summary>
	/// Layout steps for the creat_ methods: each _V value is the x offset between the two columns,
	/// and each _H value is the y step between rows. The row step doubles at each level (0.3, 0.6,
	/// 1.2, 2.4) as the item count halves.
	/// </summary>
	[NonSerialized()]
	private static float usename_V = 6.173562f;
	[NonSerialized()]
	private static float usename_H = 0.3f;
	[NonSerialized()]
	private static float c16_V = 4.3f;
	[NonSerialized()]
	private static float c16_H = 0.6f;
	[NonSerialized()]
	private static float c8_V = 3.3f;
	[NonSerialized()]
	private static float c8_H = 1.2f;
	[NonSerialized()]
	private static float c4_V = 2.75f;
	[NonSerialized()]
	private static float c4_H = 2.4f;
	/// <summary>
	/// Instantiated transforms indexed by slot: 32 name items, 16, 8 and 4 match items. AllPlayerc2
	/// is never filled here.
	/// </summary>
	public ArrayList AllPlayerItems32;
	public ArrayList AllPlayerc16;
	public ArrayList AllPlayerc8;
	public ArrayList AllPlayerc4;
	public ArrayList AllPlayerc2;
	/// <summary>
	/// Per-round results from raceInfo ("final32" to "final01"), cached by useInfo32_set. A truthy
	/// value means that round's result list exists, and later methods use this to tell how far the
	/// contest has progressed.
	/// </summary>
	private object mateArray32;
	private object mateArray16;
	private object mateArray8;
	private object mateArray4;
	private object mateArray2;
	private object mateArray1;
	private TextMesh currentText;
	private CrossServerWar_Data CrossServerWar_Data_js;
	/// <summary>
	/// Match info from the latest notification, read by pageInit and set_all_status.
	/// </summary>
	private object matchinfo;
	/// <summary>
	/// "A", "G" or null, from war_type. It is prefixed to every button race string, so a null flag
	/// yields strings such as "-32-16".
	/// </summary>
	private string war_type_flag;
	/// <summary>
	/// Value of the "round" field, set in pageInit. Above 0 it marks the current stage's buttons
	/// with status 2 rather than 1.
	/// </summary>
	private int roundNum;
	public virtual void Awake() {
		// The data component must be fetched first, because creat_16, creat_8 and creat_4 call
		// setMesh_UV on it.
		CrossServerWar_Data_js = (CrossServerWar_Data)transform.GetComponent("CrossServerWar_Data");
		creat_32();
		creat_16();
		creat_8();
		creat_4();
		currentText = (TextMesh)currentText_T.GetComponent(typeof(TextMesh));
		// The champion panel starts at local y -100 to stay out of view until setChampion moves it
		// to 0.
		Vector3 championPos = Champion_T.localPosition;
		championPos.y = -100f;
		Champion_T.localPosition = championPos;
		NotificationCenter.DefaultCenter().AddObserver(this, "send_CrossWar_Click_Event");
	}
	/// <summary>
	/// Lays out 32 name items in two columns of 16. For example, i = 17 gives column 17 / 16 = 1
	/// and row 17 % 16 = 1, so x = start.x - 0.0735621 + 6.173562 and y = start.y + 0.3.
	/// </summary>
	private void creat_32() {
		AllPlayerItems32 = new ArrayList();
		for (int i = 0; i < 32; i++) {
			Vector3 pos = new Vector3();
			pos.x = UserListStartPoint_T.position.x - 0.0735621f + i / 16 * usename_V;
			pos.y = UserListStartPoint_T.position.y + i % 16 * usename_H;
			pos.z = UserListStartPoint_T.position.z;
			Transform item = (Transform)UnityEngine.Object.Instantiate(UserNameList_T, pos, Quaternion.identity);
			// Items in the second column have their area text, name text and background moved to
			// different local x positions from those in the prefab.
			if (i / 16 != 0) {
				Transform comeFrom = item.FindChild("PlayerNameItem_ComeFrom");
				Vector3 comeFromPos = comeFrom.localPosition;
				comeFromPos.x = 0.8852115f;
				comeFrom.localPosition = comeFromPos;
				Transform nameText = item.FindChild("PlayerNameItem_text");
				Vector3 nameTextPos = nameText.localPosition;
				nameTextPos.x = 0.2647552f;
				nameText.localPosition = nameTextPos;
				Transform background = item.FindChild("PlayerNameItem_Bg");
				Vector3 backgroundPos = background.localPosition;
				backgroundPos.x = -0.131917f;
				background.localPosition = backgroundPos;
			}
			// Each item is parented under the start point's parent, and the name carries the slot
			// index so items stay distinct in the hierarchy.
			item.parent = UserListStartPoint_T.parent.transform;
			item.gameObject.name = "playerItem" + i;
			AllPlayerItems32.Add(item);
		}
	}
	/// <summary>
	/// Lays out 16 match items in two columns of 8, with row step c16_H and column offset c16_V.
	/// Second-column items get their up and down lines moved and retextured through setMesh_UV.
	/// </summary>
	private void creat_16() {
		AllPlayerc16 = new ArrayList();
		for (int i = 0; i < 16; i++) {
			Vector3 pos = new Vector3();
			pos.x = UserListStartPoint_T.position.x - 0.26980895f + i / 8 * c16_V;
			pos.y = UserListStartPoint_T.position.y + i % 8 * c16_H;
			pos.z = UserListStartPoint_T.position.z;
			Transform item = (Transform)UnityEngine.Object.Instantiate(ListGuestStatu16_T, pos, Quaternion.identity);
			if (i / 8 != 0) {
				Transform down = item.FindChild("SixteenItem_down");
				Vector3 downPos = down.localPosition;
				downPos.x = 2.00596f;
				down.localPosition = downPos;
				CrossServerWar_Data_js.setMesh_UV(down, 362, 916);
				// The up line's y is set to 0.1 before its x is changed, and each write goes
				// through a fresh copy of localPosition.
				Transform up = item.FindChild("SixteenItem_up");
				Vector3 upPos = up.localPosition;
				upPos.y = 0.1f;
				up.localPosition = upPos;
				upPos = up.localPosition;
				upPos.x = 1.505593f;
				up.localPosition = upPos;
				CrossServerWar_Data_js.setMesh_UV(up, 294, 916);
			}
			item.parent = UserListStartPoint_T.parent.transform;
			item.gameObject.name = "SixteenItem" + i;
			AllPlayerc16.Add(item);
		}
	}
	/// <summary>
	/// Same layout as creat_16 for 8 items in two columns of 4 (i / 4 picks the column), using the
	/// "EightItem" children and their UV coordinates.
	/// </summary>
	private void creat_8() {
		AllPlayerc8 = new ArrayList();
		for (int i = 0; i < 8; i++) {
			Vector3 pos = new Vector3();
			pos.x = UserListStartPoint_T.position.x - 0.26980895f + i / 4 * c8_V;
			pos.y = UserListStartPoint_T.position.y + i % 4 * c8_H;
			pos.z = UserListStartPoint_T.position.z;
			Transform item = (Transform)UnityEngine.Object.Instantiate(ListGuestStatu8_T, pos, Quaternion.identity);
			if (i / 4 != 0) {
				Transform down = item.FindChild("EightItem_down");
				Vector3 downPos = down.localPosition;
				downPos.x = 2.500213f;
				down.localPosition = downPos;
				CrossServerWar_Data_js.setMesh_UV(down, 363, 838);
				Transform up = item.FindChild("EightItem_up");
				Vector3 upPos = up.localPosition;
				upPos.x = 2.050637f;
				up.localPosition = upPos;
				CrossServerWar_Data_js.setMesh_UV(up, 363, 878);
			}
			item.parent = UserListStartPoint_T.parent.transform;
			item.gameObject.name = "EightItem" + i;
			AllPlayerc8.Add(item);
		}
	}
	/// <summary>
	/// Same layout for 4 items in two columns of 2 (i / 2 picks the column), using the "FourItem"
	/// children.
	/// </summary>
	private void creat_4() {
		AllPlayerc4 = new ArrayList();
		for (int i = 0; i < 4; i++) {
			Vector3 pos = new Vector3();
			pos.x = UserListStartPoint_T.position.x - 0.26980895f + i / 2 * c4_V;
			pos.y = UserListStartPoint_T.position.y + i % 2 * c4_H;
			pos.z = UserListStartPoint_T.position.z;
			Transform item = (Transform)UnityEngine.Object.Instantiate(ListGuestStatu4_T, pos, Quaternion.identity);
			if (i / 2 != 0) {
				Transform down = item.FindChild("FourItem_down");
				Vector3 downPos = down.localPosition;
				downPos.x = 2.556545f;
				down.localPosition = downPos;
				CrossServerWar_Data_js.setMesh_UV(down, 362, 752);
				Transform up = item.FindChild("FourItem_up");
				Vector3 upPos = up.localPosition;
				upPos.x = 2.307959f;
				up.localPosition = upPos;
				CrossServerWar_Data_js.setMesh_UV(up, 393, 752);
			}
			item.parent = UserListStartPoint_T.parent.transform;
			item.gameObject.name = "FourItem" + i;
			AllPlayerc4.Add(item);
		}
	}
	/// <summary>
	/// Handles bracket notifications. matchinfo is assigned from every notification before the
	/// event name is checked, but only "Init" does the rest of the work.
	/// </summary>
	private void send_CrossWar_Click_Event(Notification notification) {
		object eventParam = Reflect.field(notification.data, "EventParam");
		matchinfo = Reflect.field(eventParam, "matchinfo");
		object eventName = Reflect.field(notification.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventName, "Init")) {
			// An Init carrying no match info returns here, before any flags or displays change.
			if (RuntimeServices.EqualityOperator(matchinfo, null)) {
				return ;
			}
			// A truthy raceguess marks the user as having guessed, and stores guesswinner
			// converted to a string by appending an empty string.
			if (RuntimeServices.ToBool(Reflect.field(eventParam, "raceguess"))) {
				CrossServerWar_Data_js.isGuess = true;
				CrossServerWar_Data_js.isGuessStatu = true;
				CrossServerWar_Data_js.GuessIdByMyself = RuntimeServices.op_Addition(Reflect.field(Reflect.field(eventParam, "raceguess"), "guesswinner"), string.Empty);
			}
			else {
				CrossServerWar_Data_js.isGuess = false;
				CrossServerWar_Data_js.isGuessStatu = false;
			}
			// pageInit has to run first, because it sets war_type_flag and roundNum, which
			// useInfo32_set and its callees use for button races and statuses.
			pageInit();
			useInfo32_set();
		}
	}
	/// <summary>
	/// Fills the header from matchinfo: the progress text, the contest type, the user's status and
	/// button, the three round times, the guess tag, the title texture and the round tags.
	/// </summary>
	private void pageInit() {
		object race = Reflect.field(matchinfo, "race");
		if (!(race is string)) {
			race = RuntimeServices.Coerce(race, typeof(string));
		}
		// The race code is shown after a fixed label, as text returned by race_type.
		currentText.text = "当前进度：" + CrossServerWar_Data_js.race_type((string)race);
		war_type_flag = war_type(Reflect.field(matchinfo, "race"));
		object userStatus = Reflect.field(matchinfo, "userstatus");
		if (!(userStatus is string)) {
			userStatus = RuntimeServices.Coerce(userStatus, typeof(string));
		}
		// The user status is stored on the data component before MySelfStatus reads it back.
		CrossServerWar_Data_js.UserState = (string)userStatus;
		MySelfStatus(CrossServerWar_Data_js.UserState);
		ArrayList roundTimes = new ArrayList();
		roundTimes.Add(Reflect.field(matchinfo, "roundtime1"));
		roundTimes.Add(Reflect.field(matchinfo, "roundtime2"));
		roundTimes.Add(Reflect.field(matchinfo, "roundtime3"));
		// The three round times are passed to the data component as timerArr, in round order.
		CrossServerWar_Data_js.timerArr = roundTimes;
		// set_guess_tag reads final32Info and raceInfo from the data component, so those must
		// already be loaded when Init arrives. Otherwise the tag lookup returns -1 and the tag is
		// hidden.
		set_guess_tag();
		// Only flag "A" gets the first title texture; "G", null or anything else gets the second.
		if (war_type_flag == "A") {
			CrossServerWar_Data_js.setMesh_UV(Title_T, 98, 727);
		}
		else {
			CrossServerWar_Data_js.setMesh_UV(Title_T, 417, 654);
		}
		roundNum = RuntimeServices.UnboxInt32(Reflect.field(matchinfo, "round"));
		// Rounds 1 to 3: a tag gets the first texture when its round is at or below roundNum. For
		// example, roundNum 2 gives (465, 239) to warTag[0] and warTag[1], and (443, 239) to
		// warTag[2].
		for (int round = 1; round < 4; round++) {
			if (round <= roundNum) {
				CrossServerWar_Data_js.setMesh_UV(warTag[round - 1], 465, 239);
			}
			else {
				CrossServerWar_Data_js.setMesh_UV(warTag[round - 1], 443, 239);
			}
			object roundTime = roundTimes[round - 1];
			if (!(roundTime is string)) {
				roundTime = RuntimeServices.Coerce(roundTime, typeof(string));
			}
			set_text_content(warTime[round - 1], (string)roundTime);
		}
	}
	/// <summary>
	/// Places the guess marker on the guessed entrant's name item, or hides it.
	/// </summary>
	public virtual void set_guess_tag() {
		// A guessed id that is not among the 32 entrants (get_userInfo_index gives -1) has no item
		// to mark, so the tag is moved off-screen as when there is no guess.
		if (CrossServerWar_Data_js.isGuess && get_userInfo_index(CrossServerWar_Data_js.GuessIdByMyself) >= 0) {
			int index = get_userInfo_index(CrossServerWar_Data_js.GuessIdByMyself);
			Transform guessed = AllPlayerItems32[index] as Transform;
			// Slots 0 to 15 are the left column, and the marker copies that item's position.
			// Right-column slots get the marker offset by +0.5 x and -0.1 y, with 0.265 added to
			// the rotation's z component.
			if (index < 16) {
				isGuessTag_T.position = guessed.position;
				Quaternion rotation = isGuessTag_T.localRotation;
				// Only the z component of the quaternion is copied; x, y and w keep the marker's
				// own values.
				rotation.z = guessed.localRotation.z;
				isGuessTag_T.localRotation = rotation;
			}
			else {
				Vector3 tagPos = isGuessTag_T.position;
				tagPos.x = guessed.position.x + 0.5f;
				isGuessTag_T.position = tagPos;
				tagPos = isGuessTag_T.position;
				tagPos.y = guessed.position.y - 0.1f;
				isGuessTag_T.position = tagPos;
				tagPos = isGuessTag_T.position;
				tagPos.z = guessed.position.z;
				isGuessTag_T.position = tagPos;
				Quaternion rotation = isGuessTag_T.localRotation;
				rotation.z = guessed.localRotation.z + 0.265f;
				isGuessTag_T.localRotation = rotation;
			}
		}
		else {
			isGuessTag_T.position = new Vector3(-100f, -100f, -100f);
		}
		// Once a final01 result exists, the marker is hidden even when a guess matched.
		if (RuntimeServices.ToBool(Reflect.field(CrossServerWar_Data_js.raceInfo, "final01"))) {
			isGuessTag_T.position = new Vector3(-100f, -100f, -100f);
		}
	}
	private void set_text_content(Transform obj, string str) {
		TextMesh textMesh = (TextMesh)obj.GetComponent(typeof(TextMesh));
		textMesh.text = str;
	}
	/// <summary>
	/// Returns the entrant's slot, from 0 to 31, in final32Info, or -1 when the id is absent or
	/// final32Info is not loaded yet.
	/// </summary>
	private int get_userInfo_index(string id) {
		if (RuntimeServices.EqualityOperator(CrossServerWar_Data_js.final32Info, null)) {
			return -1;
		}
		// Each pass compares the stored entry with id through Boo runtime equality, so the first
		// matching slot wins.
		for (int i = 0; i < 32; i++) {
			object final32 = CrossServerWar_Data_js.final32Info;
			if (!(final32 is Array)) {
				final32 = RuntimeServices.Coerce(final32, typeof(Array));
			}
			object entry = HxArray.getChildByIndex((Array)final32, i);
			if (RuntimeServices.EqualityOperator(entry, id)) {
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Sets the sign-up button from the user status: "apply" or "in" enables it with click layer 1.
	/// "out", "preout" or "unapply" disables it with layer 0, and any other value leaves the button
	/// as it was.
	/// </summary>
	private void MySelfStatus(string type) {
		GuiButton button = (GuiButton)sendUpBtn_T.GetComponent(typeof(GuiButton));
		if (type == "apply" || type == "in") {
			button.MyClickLayer = 1;
			CrossServerWar_Data_js.Item_Button_Statu(sendUpBtn_T, sendUpBtn_T.Find("CrossServerWar_warSet_Text"), true);
		}
		else {
			if (type == "out" || type == "preout" || type == "unapply") {
				button.MyClickLayer = 0;
				CrossServerWar_Data_js.Item_Button_Statu(sendUpBtn_T, sendUpBtn_T.Find("CrossServerWar_warSet_Text"), false);
			}
		}
	}
	/// <summary>
	/// Maps the six known race codes of each prefix to "A" or "G". Any other value, including null,
	/// returns null.
	/// </summary>
	private string war_type(object type) {
		string result = null;
		if (RuntimeServices.EqualityOperator(type, "A-00-32") || RuntimeServices.EqualityOperator(type, "A-32-16") || RuntimeServices.EqualityOperator(type, "A-16-08") || RuntimeServices.EqualityOperator(type, "A-08-04") || RuntimeServices.EqualityOperator(type, "A-04-02") || RuntimeServices.EqualityOperator(type, "A-02-01")) {
			result = "A";
		}
		else {
			if (RuntimeServices.EqualityOperator(type, "G-00-32") || RuntimeServices.EqualityOperator(type, "G-32-16") || RuntimeServices.EqualityOperator(type, "G-16-08") || RuntimeServices.EqualityOperator(type, "G-08-04") || RuntimeServices.EqualityOperator(type, "G-04-02") || RuntimeServices.EqualityOperator(type, "G-02-01")) {
				result = "G";
			}
		}
		return result;
	}
	/// <summary>
	/// Caches all six round lists, fills the 32 name items, and then runs the status, colour and
	/// line passes in that order.
	/// </summary>
	public virtual void useInfo32_set() {
		mateArray32 = Reflect.field(CrossServerWar_Data_js.raceInfo, "final32");
		mateArray16 = Reflect.field(CrossServerWar_Data_js.raceInfo, "final16");
		mateArray8 = Reflect.field(CrossServerWar_Data_js.raceInfo, "final08");
		mateArray4 = Reflect.field(CrossServerWar_Data_js.raceInfo, "final04");
		mateArray2 = Reflect.field(CrossServerWar_Data_js.raceInfo, "final02");
		mateArray1 = Reflect.field(CrossServerWar_Data_js.raceInfo, "final01");
		// A final01 result turns on isGuessStatu, which makes set_all_status finish with
		// reSet_All_Status.
		if (RuntimeServices.ToBool(mateArray1)) {
			CrossServerWar_Data_js.isGuessStatu = true;
		}
		// Without userInfo or final32Info it stops here, but the mateArray fields and isGuessStatu
		// have already been updated.
		if (RuntimeServices.EqualityOperator(CrossServerWar_Data_js.userInfo, null)) {
			return ;
		}
		if (RuntimeServices.EqualityOperator(CrossServerWar_Data_js.final32Info, null)) {
			return ;
		}
		for (int i = 0; i < 32; i++) {
			// Status 1 is used only while no round beyond the 32 list has a result; as soon as any
			// later list exists, every slot gets status 2. The two branches differ only in that
			// value.
			if (!RuntimeServices.ToBool(mateArray16) && !RuntimeServices.ToBool(mateArray8) && !RuntimeServices.ToBool(mateArray4) && !RuntimeServices.ToBool(mateArray2) && !RuntimeServices.ToBool(mateArray1)) {
				object final32 = CrossServerWar_Data_js.final32Info;
				if (!(final32 is Array)) {
					final32 = RuntimeServices.Coerce(final32, typeof(Array));
				}
				object uid = HxArray.getChildByIndex((Array)final32, i);
				if (!(uid is string)) {
					uid = RuntimeServices.Coerce(uid, typeof(string));
				}
				object playerInfo = getSingleUserInfo((string)uid);
				if (!(playerInfo is haxe.lang.DynamicObject)) {
					playerInfo = RuntimeServices.Coerce(playerInfo, typeof(haxe.lang.DynamicObject));
				}
				// The player record is looked up by the uid stored at slot i of final32Info, not
				// by position in userInfo.
				AllPlayerItems32_set_info(i, (haxe.lang.DynamicObject)playerInfo, 1);
			}
			else {
				object final32 = CrossServerWar_Data_js.final32Info;
				if (!(final32 is Array)) {
					final32 = RuntimeServices.Coerce(final32, typeof(Array));
				}
				object uid = HxArray.getChildByIndex((Array)final32, i);
				if (!(uid is string)) {
					uid = RuntimeServices.Coerce(uid, typeof(string));
				}
				object playerInfo = getSingleUserInfo((string)uid);
				if (!(playerInfo is haxe.lang.DynamicObject)) {
					playerInfo = RuntimeServices.Coerce(playerInfo, typeof(haxe.lang.DynamicObject));
				}
				AllPlayerItems32_set_info(i, (haxe.lang.DynamicObject)playerInfo, 2);
			}
		}
		set_all_status();
		set_all_text_color();
		set_road_to_champion();
	}
	/// <summary>
	/// Colours each name by comparing the slot's id from final32 with the winner of each later
	/// round. The winner for slot i sits at index i / 2, i / 4, i / 8, i / 16 and i / 32 of final16
	/// to final01.
	/// </summary>
	private void set_all_text_color() {
		string playerId = null;
		for (int i = 0; i < 32; i++) {
			Transform item = AllPlayerItems32[i] as Transform;
			Transform nameText = item.Find("PlayerNameItem_text");
			// playerId is only refreshed when final32 is present; the comparisons below use
			// whatever value it holds.
			if (RuntimeServices.ToBool(mateArray32)) {
				object list32 = mateArray32;
				if (!(list32 is Array)) {
					list32 = RuntimeServices.Coerce(list32, typeof(Array));
				}
				object entry32 = HxArray.getChildByIndex((Array)list32, i);
				if (!(entry32 is string)) {
					entry32 = RuntimeServices.Coerce(entry32, typeof(string));
				}
				playerId = (string)entry32;
			}
			// The lists are checked from early to late, and each present list overwrites the
			// material, so the colour reflects the latest round that has results. For example,
			// slot 13 is checked against final16[6], final08[3], final04[1], final02[0] and
			// final01[0].
			if (RuntimeServices.ToBool(mateArray16)) {
				object list16 = mateArray16;
				if (!(list16 is Array)) {
					list16 = RuntimeServices.Coerce(list16, typeof(Array));
				}
				object entry16 = HxArray.getChildByIndex((Array)list16, i / 2);
				if (!(entry16 is string)) {
					entry16 = RuntimeServices.Coerce(entry16, typeof(string));
				}
				string winner16 = (string)entry16;
				if (playerId == winner16) {
					// Material 5 marks the slot's player as that round's winner, and material 8
					// marks any other player.
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[5];
				}
				else {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[8];
				}
			}
			if (RuntimeServices.ToBool(mateArray8)) {
				object list8 = mateArray8;
				if (!(list8 is Array)) {
					list8 = RuntimeServices.Coerce(list8, typeof(Array));
				}
				object entry8 = HxArray.getChildByIndex((Array)list8, i / 4);
				if (!(entry8 is string)) {
					entry8 = RuntimeServices.Coerce(entry8, typeof(string));
				}
				string winner8 = (string)entry8;
				if (playerId == winner8) {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[5];
				}
				else {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[8];
				}
			}
			if (RuntimeServices.ToBool(mateArray4)) {
				object list4 = mateArray4;
				if (!(list4 is Array)) {
					list4 = RuntimeServices.Coerce(list4, typeof(Array));
				}
				object entry4 = HxArray.getChildByIndex((Array)list4, i / 8);
				if (!(entry4 is string)) {
					entry4 = RuntimeServices.Coerce(entry4, typeof(string));
				}
				string winner4 = (string)entry4;
				if (playerId == winner4) {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[5];
				}
				else {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[8];
				}
			}
			if (RuntimeServices.ToBool(mateArray2)) {
				object list2 = mateArray2;
				if (!(list2 is Array)) {
					list2 = RuntimeServices.Coerce(list2, typeof(Array));
				}
				object entry2 = HxArray.getChildByIndex((Array)list2, i / 16);
				if (!(entry2 is string)) {
					entry2 = RuntimeServices.Coerce(entry2, typeof(string));
				}
				string winner2 = (string)entry2;
				if (playerId == winner2) {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[5];
				}
				else {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[8];
				}
			}
			if (RuntimeServices.ToBool(mateArray1)) {
				object list1 = mateArray1;
				if (!(list1 is Array)) {
					list1 = RuntimeServices.Coerce(list1, typeof(Array));
				}
				object entry1 = HxArray.getChildByIndex((Array)list1, i / 32);
				if (!(entry1 is string)) {
					entry1 = RuntimeServices.Coerce(entry1, typeof(string));
				}
				string winner1 = (string)entry1;
				if (playerId == winner1) {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[5];
				}
				else {
					nameText.renderer.material = CrossServerWar_Data_js.Color_Material[8];
				}
				// With a final result, on each of the 32 passes the champion panel is shown, the
				// Vs sign is hidden and the sign-up button is disabled with layer 0.
				setChampion();
				Vs_T.renderer.enabled = false;
				GuiButton button = (GuiButton)sendUpBtn_T.GetComponent(typeof(GuiButton));
				button.MyClickLayer = 0;
				CrossServerWar_Data_js.Item_Button_Statu(sendUpBtn_T, sendUpBtn_T.Find("CrossServerWar_warSet_Text"), false);
			}
		}
	}
	/// <summary>
	/// Chooses each round's button status from the race code: rounds before the current stage get
	/// 2, the current stage gets 2 if roundNum &gt; 0 and 1 otherwise, and later rounds get 0. For
	/// example, "A-16-08" with roundNum 0 gives 16 → 2, 8 → 1, and 4, 2, 1 → 0. An unknown code
	/// changes nothing here.
	/// </summary>
	private void set_all_status() {
		object race = Reflect.field(matchinfo, "race");
		// Stages "-00-32" and "-32-16" are handled the same way; both treat the 16 buttons as the
		// current stage.
		if (RuntimeServices.EqualityOperator(race, "A-00-32") || RuntimeServices.EqualityOperator(race, "G-00-32")) {
			if (roundNum > 0) {
				useInfo16_init(2);
			}
			else {
				useInfo16_init(1);
			}
			useInfo8_init(0);
			useInfo4_init(0);
			useInfo2_init(0);
			useInfo1_init(0);
		}
		else {
			if (RuntimeServices.EqualityOperator(race, "A-32-16") || RuntimeServices.EqualityOperator(race, "G-32-16")) {
				if (roundNum > 0) {
					useInfo16_init(2);
				}
				else {
					useInfo16_init(1);
				}
				useInfo8_init(0);
				useInfo4_init(0);
				useInfo2_init(0);
				useInfo1_init(0);
			}
			else {
				if (RuntimeServices.EqualityOperator(race, "A-16-08") || RuntimeServices.EqualityOperator(race, "G-16-08")) {
					useInfo16_init(2);
					if (roundNum > 0) {
						useInfo8_init(2);
					}
					else {
						useInfo8_init(1);
					}
					useInfo4_init(0);
					useInfo2_init(0);
					useInfo1_init(0);
				}
				else {
					if (RuntimeServices.EqualityOperator(race, "A-08-04") || RuntimeServices.EqualityOperator(race, "G-08-04")) {
						useInfo16_init(2);
						useInfo8_init(2);
						if (roundNum > 0) {
							useInfo4_init(2);
						}
						else {
							useInfo4_init(1);
						}
						useInfo2_init(0);
						useInfo1_init(0);
					}
					else {
						if (RuntimeServices.EqualityOperator(race, "A-04-02") || RuntimeServices.EqualityOperator(race, "G-04-02")) {
							useInfo16_init(2);
							useInfo8_init(2);
							useInfo4_init(2);
							if (roundNum > 0) {
								useInfo2_init(2);
							}
							else {
								useInfo2_init(1);
							}
							useInfo1_init(0);
						}
						else {
							if (RuntimeServices.EqualityOperator(race, "A-02-01") || RuntimeServices.EqualityOperator(race, "G-02-01")) {
								useInfo16_init(2);
								useInfo8_init(2);
								useInfo4_init(2);
								useInfo2_init(2);
								// In the final stage an existing final01 result forces status 2
								// whatever roundNum holds.
								if (RuntimeServices.ToBool(mateArray1)) {
									useInfo1_init(2);
								}
								else if (roundNum > 0) {
									useInfo1_init(2);
								}
								else {
									useInfo1_init(1);
								}
							}
						}
					}
				}
			}
		}
		// Guess mode then overrides everything above from which result lists exist.
		if (CrossServerWar_Data_js.isGuessStatu) {
			reSet_All_Status();
		}
	}
	/// <summary>
	/// The order matters: each draw_ step writes the advancing ids into the next round's buttons,
	/// and the following step reads them back.
	/// </summary>
	public virtual void set_road_to_champion() {
		draw_16();
		draw_8();
		draw_4();
		draw_2();
		draw_1();
	}
	/// <summary>
	/// For each 16-level match, the winner from final16[i] (converted to a string) is compared with
	/// the button's up and down ids. The winning line is highlighted and that id is sent up.
	/// </summary>
	private void draw_16() {
		if (RuntimeServices.ToBool(mateArray16)) {
			for (int i = 0; i < 16; i++) {
				Transform item = AllPlayerc16[i] as Transform;
				Transform state = item.FindChild("SixteenItem_state");
				CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
				object winners = mateArray16;
				if (!(winners is Array)) {
					winners = RuntimeServices.Coerce(winners, typeof(Array));
				}
				string winnerId = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)winners, i), string.Empty);
				Transform line = null;
				string advancingId = null;
				if (winnerId == button.get_id_up()) {
					line = item.FindChild("SixteenItem_up");
					// The two columns swap textures: in the second column the up line gets (156,
					// 916) and the down line gets (213, 916); in the first column it is the other
					// way round.
					if (i / 8 != 0) {
						CrossServerWar_Data_js.setMesh_UV(line, 156, 916);
					}
					else {
						CrossServerWar_Data_js.setMesh_UV(line, 213, 916);
					}
					advancingId = button.get_id_up();
				}
				else {
					if (winnerId == button.get_id_down()) {
						line = item.FindChild("SixteenItem_down");
						if (i / 8 != 0) {
							CrossServerWar_Data_js.setMesh_UV(line, 213, 916);
						}
						else {
							CrossServerWar_Data_js.setMesh_UV(line, 156, 916);
						}
						advancingId = button.get_id_down();
					}
				}
				// Match i feeds the 8-level match i / 2, on the up side for even i and the down
				// side for odd i. For example, i = 5 writes to the down id of match 2. If the
				// winner matches neither id, null is written.
				set_8_button(i / 2, i % 2, advancingId);
			}
		}
	}
	/// <summary>
	/// Same step for the 8 matches, using final08, with column i / 4, and sending the winners on to
	/// the 4-level buttons.
	/// </summary>
	private void draw_8() {
		if (RuntimeServices.ToBool(mateArray8)) {
			for (int i = 0; i < 8; i++) {
				Transform item = AllPlayerc8[i] as Transform;
				Transform state = item.FindChild("EightItem_state");
				CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
				object winners = mateArray8;
				if (!(winners is Array)) {
					winners = RuntimeServices.Coerce(winners, typeof(Array));
				}
				string winnerId = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)winners, i), string.Empty);
				Transform line = null;
				string advancingId = null;
				if (winnerId == button.get_id_up()) {
					line = item.FindChild("EightItem_up");
					advancingId = button.get_id_up();
					if (i / 4 != 0) {
						CrossServerWar_Data_js.setMesh_UV(line, 225, 878);
					}
					else {
						CrossServerWar_Data_js.setMesh_UV(line, 230, 838);
					}
				}
				else {
					if (winnerId == button.get_id_down()) {
						line = item.FindChild("EightItem_down");
						advancingId = button.get_id_down();
						if (i / 4 != 0) {
							CrossServerWar_Data_js.setMesh_UV(line, 230, 838);
						}
						else {
							CrossServerWar_Data_js.setMesh_UV(line, 225, 878);
						}
					}
				}
				set_4_button(i / 2, i % 2, advancingId);
			}
		}
	}
	/// <summary>
	/// Same step for the 4 matches, using final04, with column i / 2, and sending the winners on to
	/// the two semi-final buttons in final02_01_T[1] and [2].
	/// </summary>
	private void draw_4() {
		if (RuntimeServices.ToBool(mateArray4)) {
			for (int i = 0; i < 4; i++) {
				Transform item = AllPlayerc4[i] as Transform;
				Transform state = item.FindChild("FourItem_state");
				CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
				object winners = mateArray4;
				if (!(winners is Array)) {
					winners = RuntimeServices.Coerce(winners, typeof(Array));
				}
				string winnerId = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)winners, i), string.Empty);
				Transform line = null;
				string advancingId = null;
				if (winnerId == button.get_id_up()) {
					line = item.FindChild("FourItem_up");
					advancingId = button.get_id_up();
					if (i / 2 != 0) {
						CrossServerWar_Data_js.setMesh_UV(line, 255, 752);
					}
					else {
						CrossServerWar_Data_js.setMesh_UV(line, 225, 752);
					}
				}
				else {
					if (winnerId == button.get_id_down()) {
						line = item.FindChild("FourItem_down");
						advancingId = button.get_id_down();
						if (i / 2 != 0) {
							CrossServerWar_Data_js.setMesh_UV(line, 225, 752);
						}
						else {
							CrossServerWar_Data_js.setMesh_UV(line, 255, 752);
						}
					}
				}
				set_2_button(i / 2, i % 2, advancingId);
			}
		}
	}
	/// <summary>
	/// Semi-finals use final02 and final02_01_T[1] and [2]. i / 2 is always 0, so both winners go
	/// to the single final button: semi 0 as up and semi 1 as down.
	/// </summary>
	private void draw_2() {
		if (RuntimeServices.ToBool(mateArray2)) {
			for (int i = 0; i < 2; i++) {
				Transform item = final02_01_T[i + 1];
				Transform state = item.FindChild("Final_Second_State");
				CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
				object winners = mateArray2;
				if (!(winners is Array)) {
					winners = RuntimeServices.Coerce(winners, typeof(Array));
				}
				string winnerId = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)winners, i), string.Empty);
				Transform line = null;
				string advancingId = null;
				if (winnerId == button.get_id_up()) {
					line = item.FindChild("Final_Second_Guest_up");
					advancingId = button.get_id_up();
					if (i == 0) {
						CrossServerWar_Data_js.setMesh_UV(line, 160, 763);
					}
					else {
						CrossServerWar_Data_js.setMesh_UV(line, 192, 763);
					}
				}
				else {
					if (winnerId == button.get_id_down()) {
						line = item.FindChild("Final_Second_Guest_down");
						advancingId = button.get_id_down();
						if (i == 0) {
							CrossServerWar_Data_js.setMesh_UV(line, 192, 763);
						}
						else {
							CrossServerWar_Data_js.setMesh_UV(line, 160, 763);
						}
					}
				}
				set_1_button(i / 2, i % 2, advancingId);
			}
		}
	}
	/// <summary>
	/// Highlights the left pair of final lines when final01[0] equals the final button's up id, and
	/// the right pair when it equals the down id.
	/// </summary>
	private void draw_1() {
		if (RuntimeServices.ToBool(mateArray1)) {
			Transform state = final02_01_T[0].FindChild("Final_Guest_State");
			CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
			object winners = mateArray1;
			if (!(winners is Array)) {
				winners = RuntimeServices.Coerce(winners, typeof(Array));
			}
			string winnerId = RuntimeServices.op_Addition(HxArray.getChildByIndex((Array)winners, 0), string.Empty);
			Transform line = null;
			if (winnerId == button.get_id_up()) {
				line = final02_01_T[0].FindChild("Final_Guest_line_left");
				CrossServerWar_Data_js.setMesh_UV(line, 160, 763);
				line = final02_01_T[0].FindChild("Final_Guest_left_down");
				CrossServerWar_Data_js.setMesh_UV(line, 255, 754);
			}
			else {
				if (winnerId == button.get_id_down()) {
					line = final02_01_T[0].FindChild("Final_Guest_line_right");
					CrossServerWar_Data_js.setMesh_UV(line, 192, 763);
					line = final02_01_T[0].FindChild("Final_Guest_right_down");
					CrossServerWar_Data_js.setMesh_UV(line, 225, 753);
				}
			}
		}
	}
	/// <summary>
	/// The checks run from the latest round back to the earliest, and each missing list overwrites
	/// the result of the ones before it, so the earliest missing round decides the outcome. For
	/// example, with final16 and final08 present but final04 missing, the 16, 8 and 4 levels end at
	/// 2, and the 2 and 1 levels end at 0.
	/// </summary>
	public virtual void reSet_All_Status() {
		if (!RuntimeServices.ToBool(mateArray1)) {
			useInfo16_init(2);
			useInfo8_init(2);
			useInfo4_init(2);
			useInfo2_init(2);
			useInfo1_init(2);
		}
		if (!RuntimeServices.ToBool(mateArray2)) {
			useInfo16_init(2);
			useInfo8_init(2);
			useInfo4_init(2);
			useInfo2_init(2);
			useInfo1_init(0);
		}
		if (!RuntimeServices.ToBool(mateArray4)) {
			useInfo16_init(2);
			useInfo8_init(2);
			useInfo4_init(2);
			useInfo2_init(0);
			useInfo1_init(0);
		}
		if (!RuntimeServices.ToBool(mateArray8)) {
			useInfo16_init(2);
			useInfo8_init(2);
			useInfo4_init(0);
			useInfo2_init(0);
			useInfo1_init(0);
		}
		if (!RuntimeServices.ToBool(mateArray16)) {
			useInfo16_init(2);
			useInfo8_init(0);
			useInfo4_init(0);
			useInfo2_init(0);
			useInfo1_init(0);
		}
	}
	/// <summary>
	/// Shows the champion panel and fills its head texture, name colour, nickname and click uid
	/// from the userInfo record whose uid equals final01[0].
	/// </summary>
	private void setChampion() {
		Vector3 championPos = Champion_T.localPosition;
		championPos.y = 0f;
		Champion_T.localPosition = championPos;
		Transform head = Champion_T.Find("Champion_Head_Bmp");
		Transform nameItem = Champion_T.Find("Champion_Name");
		CrossServerWar_Click_Event headClick = (CrossServerWar_Click_Event)head.GetComponent("CrossServerWar_Click_Event");
		TextMesh nameText = (TextMesh)nameItem.GetComponent(typeof(TextMesh));
		object winners = mateArray1;
		if (!(winners is Array)) {
			winners = RuntimeServices.Coerce(winners, typeof(Array));
		}
		object championId = HxArray.getChildByIndex((Array)winners, 0);
		if (!(championId is string)) {
			championId = RuntimeServices.Coerce(championId, typeof(string));
		}
		object champion = getSingleUserInfo((string)championId);
		string soul = RuntimeServices.op_Addition(Reflect.field(champion, "soul"), string.Empty);
		int[] headUV = CrossServerWar_Data_js.set_soul_pic(soul);
		// When set_soul_pic yields (0, 0), the head texture falls back by gender: gender 0 keeps
		// (0, 0), and any other value uses (83, 0).
		if (RuntimeServices.op_Equality((Array)headUV, (Array)new int[] {
			0,
			0
		})) {
			if (RuntimeServices.EqualityOperator(Reflect.field(champion, "gender"), 0)) {
				headUV = new int[] {
					0,
					0
				};
			}
			else {
				headUV = new int[] {
					83,
					0
				};
			}
		}
		nameItem.renderer.material = CrossServerWar_Data_js.get_text_color(RuntimeServices.UnboxInt32(Reflect.field(champion, "quality")));
		CrossServerWar_Data_js.setMesh_UV(head, headUV[0], headUV[1]);
		nameText.text = RuntimeServices.op_Addition(Reflect.field(champion, "nickname"), string.Empty);
		object uid = Reflect.field(champion, "uid");
		if (!(uid is string)) {
			uid = RuntimeServices.Coerce(uid, typeof(string));
		}
		headClick.uid = (string)uid;
	}
	/// <summary>
	/// Writes one entrant's nickname, area name and click uid into name item num, then passes the
	/// uid to its first-round button. For example, num = 7 goes to 16-level match 3 as the down id.
	/// </summary>
	public virtual void AllPlayerItems32_set_info(int num, haxe.lang.DynamicObject playerInfo, int status) {
		Transform item = AllPlayerItems32[num] as Transform;
		Transform nameItem = item.FindChild("PlayerNameItem_text");
		TextMesh nameText = (TextMesh)nameItem.GetComponent(typeof(TextMesh));
		object nickname = Reflect.field(playerInfo, "nickname");
		if (!(nickname is string)) {
			nickname = RuntimeServices.Coerce(nickname, typeof(string));
		}
		nameText.text = (string)nickname;
		Transform comeFromItem = item.FindChild("PlayerNameItem_ComeFrom");
		TextMesh comeFromText = (TextMesh)comeFromItem.GetComponent(typeof(TextMesh));
		object areaName = Reflect.field(playerInfo, "areaname");
		if (!(areaName is string)) {
			areaName = RuntimeServices.Coerce(areaName, typeof(string));
		}
		comeFromText.text = (string)areaName;
		Transform background = item.FindChild("PlayerNameItem_Bg");
		CrossServerWar_Click_Event click = (CrossServerWar_Click_Event)background.GetComponent("CrossServerWar_Click_Event");
		object clickUid = Reflect.field(playerInfo, "uid");
		if (!(clickUid is string)) {
			clickUid = RuntimeServices.Coerce(clickUid, typeof(string));
		}
		click.uid = (string)clickUid;
		object buttonUid = Reflect.field(playerInfo, "uid");
		if (!(buttonUid is string)) {
			buttonUid = RuntimeServices.Coerce(buttonUid, typeof(string));
		}
		set_16_button(num / 2, num % 2, (string)buttonUid, status);
	}
	/// <summary>
	/// Sets up the 16-level button for match num: it positions the state by flag (2 versus any
	/// other value) and sets the race and index. The up id is set for toward 0 and the down id
	/// otherwise. The status is only set on the down (odd-slot) call.
	/// </summary>
	private void set_16_button(int num, int toward, string uid, int flag) {
		Transform item = AllPlayerc16[num] as Transform;
		Transform state = item.FindChild("SixteenItem_state");
		CrossServerWar_Button_Down_RT button;
		if (flag == 2) {
			Vector3 statePos = state.localPosition;
			statePos.x = 1.40682f;
			state.localPosition = statePos;
			statePos = state.localPosition;
			statePos.y = 0.1609834f;
			state.localPosition = statePos;
		}
		else {
			Vector3 statePos = state.localPosition;
			statePos.x = 1.347197f;
			state.localPosition = statePos;
			statePos = state.localPosition;
			statePos.y = 0.1149805f;
			state.localPosition = statePos;
		}
		button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
		button.set_race(war_type_flag + "-32-16");
		button.set_index(num);
		if (toward == 0) {
			button.set_id_up(uid);
		}
		else {
			button.set_id_down(uid);
			button.set_status((float)flag);
		}
	}
	/// <summary>
	/// Stores an advancing id in the 8-level match num: toward 0 sets the up id, and any other
	/// value sets the down id. The 4, 2 and 1 variants below do the same for their rounds.
	/// </summary>
	private void set_8_button(int num, int toward, string uid) {
		Transform item = AllPlayerc8[num] as Transform;
		Transform state = item.FindChild("EightItem_state");
		CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
		if (toward == 0) {
			button.set_id_up(uid);
		}
		else {
			button.set_id_down(uid);
		}
	}
	private void set_4_button(int num, int toward, string uid) {
		Transform item = AllPlayerc4[num] as Transform;
		Transform state = item.FindChild("FourItem_state");
		CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
		if (toward == 0) {
			button.set_id_up(uid);
		}
		else {
			button.set_id_down(uid);
		}
	}
	private void set_2_button(int num, int toward, string uid) {
		// final02_01_T is offset by one because index 0 holds the final.
		Transform state = final02_01_T[num + 1].FindChild("Final_Second_State");
		CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
		if (toward == 0) {
			button.set_id_up(uid);
		}
		else {
			button.set_id_down(uid);
		}
	}
	private void set_1_button(int num, int toward, string uid) {
		Transform state = final02_01_T[0].FindChild("Final_Guest_State");
		CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
		if (toward == 0) {
			button.set_id_up(uid);
		}
		else {
			button.set_id_down(uid);
		}
	}
	/// <summary>
	/// Sets every 16-level button to one status: flag 2 uses one state position, 0 and 1 share the
	/// other. Each button also gets its index and the "-32-16" race. useInfo8_init and
	/// useInfo4_init do the same for their rounds, moving only x.
	/// </summary>
	private void useInfo16_init(int flag) {
		for (int i = 0; i < 16; i++) {
			Transform item = AllPlayerc16[i] as Transform;
			Transform state = item.FindChild("SixteenItem_state");
			CrossServerWar_Button_Down_RT button;
			if (flag == 2) {
				Vector3 statePos = state.localPosition;
				statePos.x = 1.40682f;
				state.localPosition = statePos;
				statePos = state.localPosition;
				statePos.y = 0.1609834f;
				state.localPosition = statePos;
			}
			else {
				Vector3 statePos = state.localPosition;
				statePos.x = 1.347197f;
				state.localPosition = statePos;
				statePos = state.localPosition;
				statePos.y = 0.1149805f;
				state.localPosition = statePos;
			}
			button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
			button.set_index(i);
			button.set_race(war_type_flag + "-32-16");
			button.set_status((float)flag);
		}
	}
	private void useInfo8_init(int flag) {
		for (int i = 0; i < 8; i++) {
			Transform item = AllPlayerc8[i] as Transform;
			Transform state = item.FindChild("EightItem_state");
			CrossServerWar_Button_Down_RT button;
			if (flag == 2) {
				Vector3 statePos = state.localPosition;
				statePos.x = 1.903509f;
				state.localPosition = statePos;
			}
			else {
				Vector3 statePos = state.localPosition;
				statePos.x = 1.841327f;
				state.localPosition = statePos;
			}
			button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
			button.set_index(i);
			button.set_race(war_type_flag + "-16-08");
			button.set_status((float)flag);
		}
	}
	private void useInfo4_init(int flag) {
		for (int i = 0; i < 4; i++) {
			Transform item = AllPlayerc4[i] as Transform;
			Transform state = item.FindChild("FourItem_state");
			CrossServerWar_Button_Down_RT button;
			if (flag == 2) {
				Vector3 statePos = state.localPosition;
				statePos.x = 2.166403f;
				state.localPosition = statePos;
			}
			else {
				Vector3 statePos = state.localPosition;
				statePos.x = 2.160422f;
				state.localPosition = statePos;
			}
			button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
			button.set_index(i);
			button.set_race(war_type_flag + "-08-04");
			button.set_status((float)flag);
		}
	}
	/// <summary>
	/// The two semi-final states have separate x positions for each flag, because they sit at
	/// different places in final02_01_T[1] and [2].
	/// </summary>
	private void useInfo2_init(int flag) {
		for (int i = 0; i < 2; i++) {
			Transform state = final02_01_T[i + 1].FindChild("Final_Second_State");
			CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
			button.set_index(i);
			button.set_status((float)flag);
			button.set_race(war_type_flag + "-04-02");
			if (flag == 2) {
				if (i == 0) {
					Vector3 statePos = state.localPosition;
					statePos.x = 2.441327f;
					state.localPosition = statePos;
				}
				else {
					Vector3 statePos = state.localPosition;
					statePos.x = 4.663562f;
					state.localPosition = statePos;
				}
			}
			else {
				if (i == 0) {
					Vector3 statePos = state.localPosition;
					statePos.x = 2.361923f;
					state.localPosition = statePos;
				}
				else {
					Vector3 statePos = state.localPosition;
					statePos.x = 4.574104f;
					state.localPosition = statePos;
				}
			}
		}
	}
	/// <summary>
	/// Only the non-2 branch also sets the final state's y, so after a status 2 call y keeps its
	/// last value.
	/// </summary>
	private void useInfo1_init(int flag) {
		Transform state = final02_01_T[0].FindChild("Final_Guest_State");
		CrossServerWar_Button_Down_RT button = (CrossServerWar_Button_Down_RT)state.GetComponent("CrossServerWar_Button_Down_RT");
		if (flag == 2) {
			Vector3 statePos = state.localPosition;
			statePos.x = 3.555183f;
			state.localPosition = statePos;
		}
		else {
			Vector3 statePos = state.localPosition;
			statePos.x = 3.462532f;
			state.localPosition = statePos;
			statePos = state.localPosition;
			statePos.y = 3.407182f;
			state.localPosition = statePos;
		}
		button.set_status((float)flag);
		button.set_race(war_type_flag + "-02-01");
		button.set_index(0);
	}
	/// <summary>
	/// Scans the first 32 userInfo entries for one whose "uid" field equals id through Boo runtime
	/// equality, and returns null when none does.
	/// </summary>
	public virtual object getSingleUserInfo(string id) {
		for (int i = 0; i < 32; i++) {
			object users = CrossServerWar_Data_js.userInfo;
			if (!(users is Array)) {
				users = RuntimeServices.Coerce(users, typeof(Array));
			}
			object user = HxArray.getChildByIndex((Array)users, i);
			if (RuntimeServices.EqualityOperator(Reflect.field(user, "uid"), id)) {
				return user;
			}
		}
		return null;
	}
	/// <summary>
	/// Destroys every instantiated bracket item and empties the lists. The creat_ methods must run
	/// again before any method that indexes those lists.
	/// </summary>
	public virtual void cleanArray() {
		removeArrayContent(AllPlayerItems32);
		removeArrayContent(AllPlayerc16);
		removeArrayContent(AllPlayerc8);
		removeArrayContent(AllPlayerc4);
	}
	private void removeArrayContent(ArrayList arr) {
		Transform item = null;
		for (int i = 0; i < arr.Count; i++) {
			item = arr[i] as Transform;
			// DestroyImmediate removes each object at once rather than at the end of the frame,
			// and the list is cleared only after all of them are destroyed.
			UnityEngine.Object.DestroyImmediate(item.gameObject);
		}
		arr.Clear();
	}
}
