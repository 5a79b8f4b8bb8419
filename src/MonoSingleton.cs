using UnityEngine;

/// <summary>
/// 씬에 하나만 두는 컴포넌트의 싱글톤 베이스. Instance 는 처음 읽을 때 씬에서 찾으므로
/// 실행 중에 AddComponent 로 붙인 컴포넌트도 찾고, 없으면 null 이다.
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 깨어날 때 자신을 등록한다 (자신의 Awake 가 없는 컴포넌트). 나중에 닫힌 팝업 위의 것도
    /// Instance 로 찾는다 (heroInfo 는 PanelHeroInfoNew 위에서 시작하자마자 팝업을 닫는다).
    /// </summary>
    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = (T)this;
        }
    }
}
