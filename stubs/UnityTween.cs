// Stand-in for a tween plug-in (UnityTween, TweenPositionObject): moves its object's position from
// where it is to tweenValue over totalTime, on Update, ending exactly on tweenValue.
using UnityEngine;

public class TweenPositionObject
{
    public Vector3 tweenValue;
    public float totalTime;
}

public class UnityTween : MonoBehaviour
{
    private TweenPositionObject tween;
    private Vector3 from;
    private float elapsed;

    public void TweenPosition(TweenPositionObject tween)
    {
        this.tween = tween;
        from = transform.position;
        elapsed = 0;
    }

    private void Update()
    {
        if (tween == null) return;
        elapsed += Time.deltaTime;
        float done = tween.totalTime > 0 ? System.Math.Min(1, elapsed / tween.totalTime) : 1;
        Vector3 way = tween.tweenValue - from;
        transform.position = done < 1 ? from + new Vector3(way.x * done, way.y * done, way.z * done) : tween.tweenValue;
        if (done >= 1) tween = null;
    }
}
