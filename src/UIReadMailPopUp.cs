/*
 * Declares protected title, info and value labels and a value sprite, with no logic of its own.
 */
using UnityEngine;

public class UIReadMailPopUp : MonoSingleton<UIReadMailPopUp> 
{
    protected UILabel           _labelTitle;
    protected UILabel           _labelInfo;
    protected UILabel           _labelValue;

    protected UISprite          _spriteValue;
}
