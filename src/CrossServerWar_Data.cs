using System.Collections;
using UnityEngine;

/// <summary>
/// The cross-server war's shared state and look-ups. raceInfo, userInfo and final32Info are set
/// directly by the logic side.
/// </summary>
[System.Serializable]
public class CrossServerWar_Data : MonoBehaviour {
	public bool isGuess;
	public bool isGuessStatu;
	public string GuessIdByMyself;
	public string UserState;
	public ArrayList timerArr;
	// Indexed by quality; [0] is the usable button text and [8] the knocked-out colour.
	public Material[] Color_Material;
	public object raceInfo;
	public object userInfo;
	public object final32Info;
	/// <summary>
	/// The stage of a race code such as "A-04-02" as text; "" for an unknown code.
	/// </summary>
	public virtual string race_type ( string type ){
		if (type == null || !(type.StartsWith("A") || type.StartsWith("G"))) {
			return "";
		}
		switch (type.Substring(1)) {
			case "-00-32": return "海选赛";
			case "-32-16": return "32进16";
			case "-16-08": return "16进8";
			case "-08-04": return "8进4";
			case "-04-02": return "半决赛";
			case "-02-01": return "决赛";
		}
		return "";
	}
	public virtual void setMesh_UV ( Transform obj , int x , int y ){
		The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		sprite.SpriteX = x;
		sprite.SpriteY = y;
		sprite.set_mesh_uv();
	}
	public virtual void Item_Button_Statu ( Transform button , Transform text , bool usable ){
		text.renderer.material = usable ? Color_Material[0] : Color_Material[8];
	}
	/// <summary>
	/// A soul's portrait cell on the sheet's top row, 83 px apart after the two gender heads;
	/// {0, 0} for any other value.
	/// </summary>
	public virtual int[] set_soul_pic ( string soul ){
		int index = System.Array.IndexOf(new string[] { "XUANWU", "ZHUQUE", "BAIHU", "QINGLONG", "YANDI" }, soul);
		return index < 0 ? new int[] { 0, 0 } : new int[] { (index + 2) * 83, 0 };
	}
	public virtual int[] get_gender_pic ( string gender ){
		return gender == "0" ? new int[] { 0, 0 } : new int[] { 83, 0 };
	}
	public virtual Material get_text_color ( int quality ){
		return Color_Material[quality];
	}
	public virtual void showHideLoading ( string state ){
		haxe.lang.DynamicObject evt = new haxe.lang.DynamicObject();
		Reflect.setField(evt, "EventType", "click");
		Reflect.setField(evt, "EventNode", "Loding_Send");
		Reflect.setField(evt, "EventFrom", "UICrossServerWar");
		Reflect.setField(evt, "EventThingsName", state);
		Reflect.setField(evt, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
	}
}
