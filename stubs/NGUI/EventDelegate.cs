// Stands in for NGUI's EventDelegate, written from the game's calls: a callback kept in a list
// (UIButton.onClick, UITweener.onFinished) and run by Execute.
using System;
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;
    private Action<string> mStringCallback;
    private string mArgument;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    // The game's own form: the callback receives the string given here on every Execute.
    public EventDelegate(Action<string> call, string arg)
    {
        mStringCallback = call;
        mArgument = arg;
    }

    public void Execute()
    {
        if (mCallback != null)
        {
            mCallback();
        }
        else if (mStringCallback != null)
        {
            mStringCallback(mArgument);
        }
    }

    // Runs every delegate of the list in order; the count is read again each step, since a
    // callback may change the list it was run from.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;

        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate del = list[i];
            if (del != null) del.Execute();
        }
    }
}
