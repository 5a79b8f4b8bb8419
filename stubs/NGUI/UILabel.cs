// Stands in for NGUI's UILabel, written from the game's calls: a text widget keeping its text
// and the look set on it.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public int fontSize = 16;
    public int maxLineCount;
    public Overflow overflowMethod = Overflow.ShrinkContent;
    public Effect effectStyle = Effect.None;
    public Font trueTypeFont;
    public string text = "";
}
