using UnityEngine;

[System.Serializable]
public class ActivityTurn_Init : MonoBehaviour {
	// The raised marks of the 5, 10 and 50 spin-count buttons.
	public Transform[] select_s;
}
