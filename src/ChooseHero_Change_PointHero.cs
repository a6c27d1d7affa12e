/*
 * Holds one flag, reset_start, which reset_Start overwrites with its argument.
 */
using UnityEngine;

[System.Serializable]
public class ChooseHero_Change_PointHero : MonoBehaviour {
	public bool reset_start;
	public virtual void reset_Start ( bool value ){
		reset_start = value;
	}
}
