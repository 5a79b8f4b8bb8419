/*
 * Groups five public string fields, each with a fixed default, that callers may reassign.
 */
using UnityEngine;
using Constant;

public class EffectPos {

    public string _basic = "Basic";

    public string _damage = "Effect_Body";

    public string _head = "Bip001 Head";

    public string _weapon = "Effect_Weapon";

    public string _weapon2 = "Effect_Weapon2";
}
