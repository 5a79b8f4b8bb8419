// Stands in for NGUI's TweenScale, written from the game's calls: scales the object (its local
// scale).
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }
}
