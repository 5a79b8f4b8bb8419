// Stands in for NGUI's TweenAlpha, written from the game's calls: fades the alpha of the widget
// on its object (a UILabel or UISprite).
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private float mValue = 1f;

    // The alpha of the object's widget; an object without a widget keeps it here.
    public float value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            return widget != null ? widget.alpha : mValue;
        }
        set
        {
            mValue = value;
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) widget.alpha = value;
        }
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }

    // Fades the object from its current alpha to `alpha` in `duration` seconds.
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        return comp;
    }
}
