/*
 * Plays the window's show or hide animation when a notification asks for it. Show sets
 * ClickLayer.NowClickLayer to 1 and Hide sets it to 0. After the hide clip's length has passed,
 * the component destroys its own game object.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;

[System.Serializable]
public class DanSoul_ShowCloseWin  : MonoBehaviour {
	public virtual void  Awake (){
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDanSoulShowClose");
	}
	/// <summary>
	/// The body runs only when the returned iterator is stepped, so the destroy after the wait
	/// depends on it being run as a coroutine.
	/// </summary>
	public virtual IEnumerator  on_HxDanSoulShowClose ( Notification e ){
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, "Show")) {
			ClickLayer.NowClickLayer = 1;
			gameObject.animation.Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(thingsName, "Hide")) {
			ClickLayer.NowClickLayer = 0;
			gameObject.animation.Play("Windows_Hide");
			yield return new WaitForSeconds(gameObject.animation["Windows_Hide"].clip.length);
			Destroy(gameObject);
		}
	}
}
