/*
 * Writes the given string into the TextMesh on the same game object.
 */
using UnityEngine;

[System.Serializable]
public class ColorTextMain : MonoBehaviour {
	public bool TextChangeDynamic;
	public virtual void change_text ( string text ){
		((TextMesh)GetComponent(typeof(TextMesh))).text = text;
	}
}
