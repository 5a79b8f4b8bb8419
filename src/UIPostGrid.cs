/*
 * Holds one grid entry's cover object, time, name and value labels and value sprite, with no
 * behaviour.
 */
using UnityEngine;

public class UIPostGrid : MonoBehaviour 
{
    [SerializeField]
    public GameObject       _spriteCover;
    public UILabel          _labelTime;
    public UILabel          _labelName;
    public UILabel          _labelValue;
    public UISprite         _spriteValue;
}
