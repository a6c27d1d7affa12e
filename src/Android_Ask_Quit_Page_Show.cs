/*
 * Sets the shared click layer, ClickLayer.NowClickLayer, to the layer it is given.
 */
using UnityEngine;

[System.Serializable]
public class Android_Ask_Quit_Page_Show : MonoBehaviour {
	public virtual void android_ask_quit_clicklayer_return ( int layer ){
		ClickLayer.NowClickLayer = layer;
	}
}
