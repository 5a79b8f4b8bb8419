// Stands in for NGUI's TweenPosition, written from the game's calls: moves the object's local
// position.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }

    // Moves the object from where it is to the local position `pos` in `duration` seconds.
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        return comp;
    }
}
