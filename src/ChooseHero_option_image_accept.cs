/*
 * Records its local position when it wakes, so reset_xy can later return there; it also plays the
 * slect_ani_pos1 clip and stores an integer flag.
 */
using UnityEngine;

[System.Serializable]
public class ChooseHero_option_image_accept : MonoBehaviour {
	public int flag;
	private Vector3 start_xy;
	public virtual void Awake (){
		start_xy = transform.localPosition;
	}
	public virtual void reset_xy (){
		transform.localPosition = start_xy;
	}
	public virtual void slect_ani_pos1 (){
		animation.Play("slect_ani_pos1");
	}
	public virtual void set_flag ( int flag ){
		this.flag = flag;
	}
}
