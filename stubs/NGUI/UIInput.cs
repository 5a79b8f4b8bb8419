// Stands in for NGUI's UIInput, written from the game's calls: a text field whose typed text is
// shown by (and read from) its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;
}
