/*
 * Shows four stats (attack, defence, qixue and speed) from an "Init" notification, each as a level
 * label, a current/max number and a progress bar. on_HxDanSoul_Init reads the level and experience
 * fields from EventParam. It writes the label prefix plus the level, and a "cur / max" string,
 * into child TextMeshes, then calls setScaleX for each bar. setScaleX turns the cur/max ratio into
 * both the bar's sprite width and its x scale.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class DanSoul  : MonoBehaviour {
	/// <summary>
	/// Text placed before each level value.
	/// </summary>
	private string DANHUNDENGJI;
	/// <summary>
	/// These are the full-bar x scale and sprite width, reached when cur equals total.
	/// </summary>
	private float TOTALSCALEX;
	private float BARWIDTH;
	/// <summary>
	/// The constructor sets these fields, and the values are in place before Awake runs.
	/// </summary>
	public DanSoul (){
		DANHUNDENGJI = "丹魂等级: ";
		TOTALSCALEX = 3.2375f;
		BARWIDTH = 287;
	}
	public virtual void  Awake (){
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDanSoul_Init");
	}
	public  void  on_HxDanSoul_Init ( Notification e ){
		// Every action except "Init" is ignored.
		if (!((RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init")))) {
			return ;
		}
		haxe.lang.DynamicObject param = (haxe.lang.DynamicObject)(Reflect.field(e.data, "EventParam"));
		TextMesh attackLvText = (TextMesh)(transform.Find("Attack_Lv_Title").GetComponent(typeof(TextMesh)));
		attackLvText.text = RuntimeServices.op_Addition(DANHUNDENGJI, Std.@string(Reflect.field(param, "AttLv")));
		TextMesh attackNumText = (TextMesh)(transform.Find("Attack_Progress_Num").GetComponent(typeof(TextMesh)));
		int attackCur = RuntimeServices.UnboxInt32(Reflect.field(param, "AttCurExp"));
		int attackMax = RuntimeServices.UnboxInt32(Reflect.field(param, "AttMaxExp"));
		// Builds text such as "50 / 200" from the two ints.
		attackNumText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(attackCur, " / "), attackMax);
		setScaleX(attackCur, attackMax, "Attack_Progress_Bar");
		TextMesh defenceLvText = (TextMesh)(transform.Find("Defence_Lv_Title").GetComponent(typeof(TextMesh)));
		defenceLvText.text = RuntimeServices.op_Addition(DANHUNDENGJI, Std.@string(Reflect.field(param, "DefLv")));
		TextMesh defenceNumText = (TextMesh)(transform.Find("Defence_Progress_Num").GetComponent(typeof(TextMesh)));
		int defenceCur = RuntimeServices.UnboxInt32(Reflect.field(param, "DefCurExp"));
		int defenceMax = RuntimeServices.UnboxInt32(Reflect.field(param, "DefMaxExp"));
		defenceNumText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(defenceCur, " / "), defenceMax);
		setScaleX(defenceCur, defenceMax, "Defence_Progress_Bar");
		TextMesh qixueLvText = (TextMesh)(transform.Find("QiXue_Lv_Title").GetComponent(typeof(TextMesh)));
		qixueLvText.text = RuntimeServices.op_Addition(DANHUNDENGJI, Std.@string(Reflect.field(param, "QixueLv")));
		TextMesh qixueNumText = (TextMesh)(transform.Find("QiXue_Progress_Num").GetComponent(typeof(TextMesh)));
		int qixueCur = RuntimeServices.UnboxInt32(Reflect.field(param, "QixueCurExp"));
		int qixueMax = RuntimeServices.UnboxInt32(Reflect.field(param, "QixueMaxExp"));
		qixueNumText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(qixueCur, " / "), qixueMax);
		setScaleX(qixueCur, qixueMax, "QiXue_Progress_Bar");
		TextMesh speedLvText = (TextMesh)(transform.Find("Speed_Lv_Title").GetComponent(typeof(TextMesh)));
		speedLvText.text = RuntimeServices.op_Addition(DANHUNDENGJI, Std.@string(Reflect.field(param, "SpdLv")));
		TextMesh speedNumText = (TextMesh)(transform.Find("Speed_Progress_Num").GetComponent(typeof(TextMesh)));
		int speedCur = RuntimeServices.UnboxInt32(Reflect.field(param, "SpdCurExp"));
		int speedMax = RuntimeServices.UnboxInt32(Reflect.field(param, "SpdMaxExp"));
		speedNumText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(speedCur, " / "), speedMax);
		setScaleX(speedCur, speedMax, "Speed_Progress_Bar");
	}
	/// <summary>
	/// The ints from on_HxDanSoul_Init are widened to float, so cur / total gives a fractional
	/// ratio. For example, cur 50 and total 200 give ratio 0.25, scaleX 0.809375 and SpriteWidth
	/// 71.75. Nothing is clamped, so cur above total gives a bar wider than full.
	/// </summary>
	public virtual void  setScaleX ( float cur , float total , string name ){
		float scaleX = 0f;
		float ratio = 0f;
		The_2D_Tile_Sprite_MeshUV bar = (The_2D_Tile_Sprite_MeshUV)transform.Find(name).GetComponent("The_2D_Tile_Sprite_MeshUV");
		// A zero total skips the division and draws an empty bar with x scale 0.
		if ((total != 0)) {
			ratio = (cur / total);
			scaleX = (TOTALSCALEX * ratio);
			bar.SpriteWidth = (ratio * BARWIDTH);
		}
		else {
			scaleX = (TOTALSCALEX * ratio);
			bar.SpriteWidth = 0;
		}
		bar.set_mesh_uv();
		// The y scale is fixed at 0.123 and z at 1, replacing whatever scale the bar had before.
		transform.Find(name).localScale = new Vector3(scaleX, 0.123f, 1);
	}
}
