// Stands in for NGUI's UIWidget, written from the game's calls: the base of UILabel and UISprite,
// keeping the color, alpha and depth set on it.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth;

    public float alpha
    {
        get { return color.a; }
        set { Color c = color; c.a = value; color = c; }
    }
}
