using UnityEngine;

/// <summary>
/// A bracket box's button: the two entrants' ids, the race and box index it stands for, and its
/// status (0 not played, 1 open, 2 played).
/// </summary>
[System.Serializable]
public class CrossServerWar_Button_Down_RT : MonoBehaviour {
	public string id_up;
	public string id_down;
	public string race;
	public int index;
	public float status;
	public virtual string get_id_up (){
		return id_up;
	}
	public virtual string get_id_down (){
		return id_down;
	}
	public virtual void set_id_up ( string id ){
		id_up = id;
	}
	public virtual void set_id_down ( string id ){
		id_down = id;
	}
	public virtual void set_race ( string race ){
		this.race = race;
	}
	public virtual void set_index ( int index ){
		this.index = index;
	}
	public virtual void set_status ( float status ){
		this.status = status;
	}
}
