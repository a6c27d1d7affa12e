using UnityEngine;

[System.Serializable]
public class Battle_Array_Set_Hero_Page : MonoBehaviour {
	/// <summary>
	/// The class icon's cell for a profession: a placeholder row of 36 px cells, one per profession.
	/// </summary>
	public static Vector2 get_profession_position ( int profession ){
		return new Vector2(profession * 36, 0);
	}
}
