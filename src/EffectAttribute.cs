/// <summary>
/// Plain data holder for one effect's settings in four phases: ready, firing, finish and keep. Each
/// phase has a string play flag, a prefab name, a position name and timing floats; ready, firing
/// and finish also name an audio clip. Firing adds speed, explosion delay and height values for
/// physics effects, plus moving, velocity and equip type strings. The empty constructor leaves
/// strings null and floats zero.
/// </summary>
public class EffectAttribute {

    //---------- Effect Related Variables


    public string _readyIsPlay;

    public string _readyEffectPrefab;

    public float _readyEffectStart;

    public float _readyEffectEnd;

    public float _readyFiringTime;

    public string _readyEffectPosition;

    public string _readyAudioClip;

    

    public string _firingIsPlay;
    
    public string _firingEffectPrefab;
    
    public float _firingEffectStart;

	public float _firingEffectSpeed; // for Physics Effect

	public float _firingExpDelay; // for Physics Effect

	public float _firingHighPosY; // for Physics Effect

    public string _firingMovingType;

    public string _firingVelocityType;

    public string _firingEffectEquipType;

    public string _firingEffectPosition;

    public string _firingAudioClip;



    public string _finishIsPlay;

    public string _finishEffectPrefab;

    public float _finishDelayStart;

    public float _finishEffectEnd;

    public string _finishEffectPosition;

    public string _finishAudioClip;



    public string _keepIsPlay;

    public string _keepEffectPrefab;

    public float _keepEffectEnd;

    public string _keepEffectPosition;



    public EffectAttribute() {

    }
}
