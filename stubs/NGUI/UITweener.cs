// Stands in for NGUI's UITweener, written from the game's calls: the base of TweenAlpha,
// TweenPosition and TweenScale. While enabled, the tween moves its value from `from` to `to`
// over `duration` seconds of real time (it ignores Time.timeScale), one step each frame.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private bool mFinished;

    // Back to the start: `from` is applied at once, and the tween runs again when enabled.
    public void ResetToBeginning()
    {
        mFactor = 0f;
        mFinished = false;
        Sample(0f);
    }

    void Update()
    {
        // A tween runs once; one that finished and is enabled again plays again from the start.
        if (mFinished)
        {
            mFactor = 0f;
            mFinished = false;
        }

        mFactor = duration > 0f ? mFactor + Time.unscaledDeltaTime / duration : 1f;

        if (mFactor >= 1f)
        {
            mFactor = 1f;
            mFinished = true;
            Sample(1f);
            // Turned off before the callbacks, so that a callback may start it again.
            enabled = false;
            EventDelegate.Execute(onFinished);
            return;
        }
        Sample(mFactor);
    }

    // Applies the value that lies at `factor` between `from` and `to`.
    protected abstract void Sample(float factor);

    // Adds the tween to the object (or takes the one it has), sets its time and starts it.
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mFinished = false;
        comp.enabled = true;
        return comp;
    }
}
