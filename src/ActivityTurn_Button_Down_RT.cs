using UnityEngine;

/// <summary>
/// The spin button; time is how many spins a press asks for.
/// </summary>
[System.Serializable]
public class ActivityTurn_Button_Down_RT : MonoBehaviour {
	public int time;
}
