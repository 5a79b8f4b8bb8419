using UnityEngine;

/// <summary>
/// Plays the game's short sounds. The clips come from the sound bundle through
/// mainManager.LoadAudio and are played with PlayOneShot on this object's AudioSource, so they
/// overlap instead of cutting each other off.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
    /// <summary>
    /// Clip names by use. UISkillManager adds the skill number (1-5) to _startSkill.
    /// </summary>
    [System.Serializable]
    public class SoundList
    {
        public string _popUpButton = "popUpButton";
        public string _boxButton = "boxButton";
        public string _upgradeClickButton = "upgradeClickButton";
        public string _bottomClickButton = "bottomClickButton";
        public string _clickItem = "clickItem";
        public string _tapAttack = "tapAttack";
        public string _tapCriticalAttack = "tapCriticalAttack";
        public string _moveSkill2 = "moveSkill2";
        public string _attackSkill2 = "attackSkill2";
        public string _skillButton1 = "skillButton1";
        public string _skillButton2 = "skillButton2";
        public string _skillButton3 = "skillButton3";
        public string _skillButton4 = "skillButton4";
        public string _skillButton5 = "skillButton5";
        public string _endSkill2 = "endSkill2";
        public string _endSkill3 = "endSkill3";
        public string _endSkill4 = "endSkill4";
        public string _endSkill5 = "endSkill5";
        public string _startSkill = "startSkill";
    }

    public SoundList _soundList = new SoundList();

    private AudioSource _audioSource;

    // 버튼, 탭 등 시스템 사운드
    public void PlaySystemSound(string clip)
    {
        Play(clip);
    }

    // 스킬 이펙트 사운드
    public void PlayEffectSound(string clip)
    {
        Play(clip);
    }

    private void Play(string clip)
    {
        if (_audioSource == null)
        {
            _audioSource = GetComponent<AudioSource>();
            if (_audioSource == null)
            {
                _audioSource = gameObject.AddComponent<AudioSource>();
            }
        }

        _audioSource.PlayOneShot(MonoSingleton<mainManager>.Instance.LoadAudio(clip));
    }
}
