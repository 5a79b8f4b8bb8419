// Stands in for NGUI's UISlider, written from the game's calls: a bar keeping its value, a
// fraction from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}
