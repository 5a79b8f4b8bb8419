namespace StrChangeData
{
    /// <summary>
    /// Names the script that plays a pooled effect. MakeUnit keeps the name in
    /// EffectData._scriptName; the names are the enum members written as class names.
    /// </summary>
    public class EffectDataTrans
    {
        public string SetEffectPlayScript(EFFECT_SCRIPT_NAME scriptName)
        {
            switch (scriptName)
            {
                case EFFECT_SCRIPT_NAME.PLAY_ONE_EFFECT:
                    return "PlayOneEffect";     // 한 번 재생
                case EFFECT_SCRIPT_NAME.ARROW_CONTROLLER:
                    return "ArrowController";   // 발사체
                case EFFECT_SCRIPT_NAME.DURATION_DAMAGE:
                    return "DurationDamage";    // 지속 데미지
            }
            return null;
        }
    }
}
