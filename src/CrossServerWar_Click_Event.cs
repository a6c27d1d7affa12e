/*
 * Carries one uid string on its game object.
 */
using UnityEngine;

[System.Serializable]
public class CrossServerWar_Click_Event : MonoBehaviour {
	public string uid;
}
