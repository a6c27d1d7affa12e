/*
 * Destroys its own GameObject immediately, timeOut seconds after Awake schedules it.
 */
using UnityEngine;

[System.Serializable]
public class ChooseHero_anim_auto : MonoBehaviour {
	public float   timeOut ;
	public ChooseHero_anim_auto() {
		// Default delay of one second.
		this.timeOut = 1.0F;
	}
	public virtual void  Awake() {
		this.Invoke("DestroyNow", this.timeOut);
	}
	public virtual void  DestroyNow() {
		Object.DestroyImmediate(this.gameObject);
	}
	public virtual void  Main() {}
}
