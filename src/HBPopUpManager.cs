/*
 * Holds a popup's title, content and button labels; closing deactivates its GameObject.
 */
using UnityEngine;

public class HBPopUpManager : MonoBehaviour
{
    public UILabel title;
    public UILabel content;
    public UILabel buttonLabel;

    public void ClickCloseButton()
    {
        this.gameObject.SetActive(false);
    }

}
