// Stands in for NGUI's UIButton, written from the game's calls. A tap reaches the object as the
// OnClick message (gameObject.SendMessage("OnClick")); the button then runs its onClick list.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string hoverSprite;

    private string mNormalSprite;

    // The sprite shown while the button is not touched: it goes to the UISprite of the button.
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    // A button takes taps while it is enabled and shown, and its collider, if it has one, is on
    // (the game turns buttons off through BoxCollider.enabled).
    public bool isEnabled
    {
        get
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
    }

    void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
