/*
 * Carries one integer, MyClickLayer, on its game object.
 */
using UnityEngine;

[System.Serializable]
public class GuiButton : MonoBehaviour {
	public int MyClickLayer;
}
