/*
 * Plays pooled effects and flies projectiles, with coroutines that run on after the call returns.
 * Every path goes through Spawn, which plays the optional sound and takes an instance from the
 * EasyObjectPool found by name on first use. ReturnEffect hands the instance back after a set
 * time, and can keep it on a transform until then. Projectile moves its instance over the effect
 * attribute's flight time and returns it. It then waits the finish delay, plays the finish effect
 * at the end point and hits the target if it is still active: homing shots always, skill shots
 * only within reach of the end point.
 */
using System.Collections;
using UnityEngine;
using MarchingBytes;

/// <summary>
/// 이펙트 재생 (GameCommonObject에 붙는다). EasyObjectPool에서 이펙트를 꺼내고 시간이 지나면 돌려준다.
/// 발사체는 FIRING_SPEED(초) 동안 날아가 도착하면 FINISH 이펙트를 켜고 대상에게 데미지를 준다.
/// </summary>
public class EffectManager : MonoBehaviour
{
    EasyObjectPool _pool;

    EasyObjectPool GetPool()
    {
        if (_pool == null)
        {
            // The result is cached, so the pool object must exist by the first effect call.
            _pool = GameObject.Find("ObjectPool(Clone)").GetComponent<EasyObjectPool>();
        }
        return _pool;
    }

    #region Play

    // 위치에 이펙트를 time 초 동안
    public void PlayEffect(string poolName, Vector3 position, float time)
    {
        PlayEffect(poolName, position, time, null, null);
    }

    public void PlayEffect(string prefabName, Vector3 position, float time, UnitBase owner, string audio)
    {
        GameObject effect = Spawn(prefabName, position, Quaternion.identity, audio);
        if (effect != null)
        {
            StartCoroutine(ReturnEffect(effect, time, null));
        }
    }

    // 대상 유닛을 따라다니는 이펙트
    public void PlayEffect(string prefabName, UnitBase target, float endTime, UnitBase owner, string audio)
    {
        if (target == null)
        {
            return;
        }

        // The damage position child is preferred so the effect sits where hits land; the rotation
        // still comes from the unit's root transform.
        Transform follow = target._damagePosition != null ? target._damagePosition : target.transform;
        GameObject effect = Spawn(prefabName, follow.position, target.transform.rotation, audio);
        if (effect != null)
        {
            StartCoroutine(ReturnEffect(effect, endTime, follow));
        }
    }

    // 지속 이펙트 (대상을 따라다닌다)
    public void DurationEffect(string prefabName, UnitBase target, float time, UnitBase owner, string audio)
    {
        PlayEffect(prefabName, target, time, owner, audio);
    }

    public void DurationEffect(string prefabName, Vector3 position, float time, UnitBase owner, string audio)
    {
        PlayEffect(prefabName, position, time, owner, audio);
    }

    // parent 위치에 붙어 있는 공격 이펙트
    public void InObjAttackEffect(string prefabName, Transform parent, float endTime, UnitBase owner, string audio)
    {
        GameObject effect = Spawn(prefabName, parent.position, parent.rotation, audio);
        if (effect != null)
        {
            StartCoroutine(ReturnEffect(effect, endTime, parent));
        }
    }

    #endregion

    #region Projectile

    // 일반 공격 발사체: 대상을 따라가 도착하면 attribute의 공격력으로 타격
    public void PlayEffect(string prefabName, Vector3 firePosition, UnitBase target, Vector3 targetPosition, UnitAttribute attribute, EffectAttribute effectAttribute, float hitPosY, Vector3 rotation, UnitBase owner, string audio)
    {
        // targetPosition sets the starting aim, and it stays the end point if the target is gone.
        // While the target stays active, the end point follows it at height hitPosY.
        StartCoroutine(Projectile(prefabName, firePosition, target, targetPosition, true, attribute, effectAttribute, hitPosY, null, audio));
    }

    // 스킬 발사체: rotation 방향으로 대상까지의 거리만큼 날아가 대상 근처에 닿으면 스킬 적용
    public void PlayEffect(string prefabName, Vector3 firePosition, UnitBase target, Vector3 targetPosition, UnitAttribute attribute, EffectAttribute effectAttribute, float hitPosY, Vector3 rotation, SkillAttribute skillAttribute, GameObject owner, string audio)
    {
        Vector3 flat = targetPosition - firePosition;
        flat.y = 0f;
        // Distance is measured on the ground plane and laid along rotation. Example: fire at
        // (0,0,0), target at (3,5,4) and rotation (0,90,0) give length 5 and an end at
        // (5,hitPosY,0).
        Vector3 endPosition = firePosition + Quaternion.Euler(rotation) * Vector3.forward * flat.magnitude;
        endPosition.y = hitPosY;

        StartCoroutine(Projectile(prefabName, firePosition, target, endPosition, false, attribute, effectAttribute, hitPosY, skillAttribute, audio));
    }

    IEnumerator Projectile(string prefabName, Vector3 firePosition, UnitBase target, Vector3 endPosition, bool homing, UnitAttribute attribute, EffectAttribute effectAttribute, float hitPosY, SkillAttribute skillAttribute, string audio)
    {
        Vector3 direction = endPosition - firePosition;
        // A zero-length direction has no look rotation, so identity is used.
        GameObject effect = Spawn(prefabName, firePosition, direction.sqrMagnitude > 0f ? Quaternion.LookRotation(direction) : Quaternion.identity, audio);

        // Without an effect attribute the flight time is 0, so the loop is skipped and the hit
        // lands without waiting a frame.
        float flightTime = effectAttribute != null ? effectAttribute._firingEffectSpeed : 0f;
        bool curve = effectAttribute != null && effectAttribute._firingMovingType == "CURVE";
        float flowTime = 0f;

        // 비행 (이펙트가 풀에 없어도 시간은 흐르고 타격은 들어간다)
        while (flowTime < flightTime)
        {
            // Tracking stops once the target is gone or inactive, and the shot flies on to the
            // last known point.
            if (homing && target != null && target.gameObject.activeSelf)
            {
                endPosition = new Vector3(target.transform.position.x, hitPosY, target.transform.position.z);
            }

            if (effect != null)
            {
                float rate = flowTime / flightTime;
                Vector3 position = Vector3.Lerp(firePosition, endPosition, rate);
                if (curve)
                {
                    // The arc adds _firingHighPosY * 4 * rate * (1 - rate), which is 0 at both
                    // ends and the full height at rate 0.5. For example, height 2 at rate 0.25
                    // adds 1.5.
                    position.y += effectAttribute._firingHighPosY * 4f * rate * (1f - rate);
                }
                effect.transform.position = position;
            }

            yield return null;
            // Time is added after the yield, so the first frame draws the projectile at the fire
            // position.
            flowTime += Time.deltaTime;
        }

        if (effect != null)
        {
            // The projectile goes back to the pool before the finish delay, so nothing is visible
            // during the wait.
            GetPool().ReturnObjectToPool(effect);
        }

        if (effectAttribute != null && effectAttribute._finishDelayStart > 0f)
        {
            yield return new WaitForSeconds(effectAttribute._finishDelayStart);
        }

        // 도착: FINISH 이펙트와 타격
        if (effectAttribute != null)
        {
            // The finish effect plays at the end point even if the target has died; only the hit
            // needs an active target.
            PlayEffect(effectAttribute._finishEffectPrefab, endPosition, effectAttribute._finishEffectEnd, null, effectAttribute._finishAudioClip);
        }

        if (target == null || !target.gameObject.activeSelf)
        {
            yield break;
        }

        if (homing)
        {
            // Heroes use GetAttackPower and may crit; enemies use the enemy power and never crit.
            double power = attribute._isPlayer ? attribute.GetAttackPower() : attribute.GetEnemyAttackPower();
            target.SetDamage(power, effectAttribute, firePosition, Constant.ATTACK_DAMAGE_TYPE.NORMAL, 0, 1f, 2f,
                attribute._isPlayer, attribute._isPlayer && attribute._isCritical, attribute._isPlayer ? DAMAGE_ENUM.HERO : DAMAGE_ENUM.ENEMY, false);
        }
        else
        {
            Vector3 gap = target.transform.position - endPosition;
            gap.y = 0f;
            // Reach is the radius times the x scale plus one. For example, radius 0.5 at scale 2
            // reaches 2, so a ground-plane gap of up to 2 hits.
            float reach = target._attribute._radius * target.transform.localScale.x + 1f;
            if (gap.sqrMagnitude <= reach * reach)
            {
                SkillHit(target, attribute, effectAttribute, skillAttribute, firePosition);
            }
        }
    }

    // 스킬 적용: 상태 조작이면 버프, 아니면 스킬 데미지
    void SkillHit(UnitBase target, UnitAttribute attribute, EffectAttribute effectAttribute, SkillAttribute skillAttribute, Vector3 firePosition)
    {
        DAMAGE_ENUM who = attribute._isPlayer ? DAMAGE_ENUM.HERO : DAMAGE_ENUM.ENEMY;

        if (skillAttribute == null)
        {
            // Without a skill attribute, the caster's attack power is dealt as skill damage.
            target.SetDamage(attribute.GetAttackPower(), effectAttribute, firePosition, Constant.ATTACK_DAMAGE_TYPE.SKILL, 0, 1f, 2f, attribute._isPlayer, false, who, false);
        }
        else if (skillAttribute._statusControlType != STATUS_CONTROL.NONE)
        {
            // Each hit adds its own BuffController component to the target.
            target.gameObject.AddComponent<BuffController>().Init(target, skillAttribute._statusControlTime, skillAttribute._statusControlType, skillAttribute._statusControlProperty);
        }
        else
        {
            target.SetDamage(skillAttribute._power, effectAttribute, firePosition, Constant.ATTACK_DAMAGE_TYPE.SKILL,
                skillAttribute._stateOverType, skillAttribute._stateOverProperty, skillAttribute._stateOverTime, attribute._isPlayer, false, who, false);
        }
    }

    #endregion

    #region Pool

    // 풀에서 꺼낸다 (이름이 비었거나 풀에 없으면 null)
    GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, string audio)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            // An empty name returns before any sound plays, so a caller's null check covers both a
            // missing prefab and a pool miss.
            return null;
        }

        if (!string.IsNullOrEmpty(audio))
        {
            MonoSingleton<SoundManager>.Instance.PlayEffectSound(audio);
        }

        return GetPool().GetObjectFromPool(prefabName, position, rotation);
    }

    // time 초 뒤 풀로 돌려준다 (follow가 있으면 그 위치를 따라간다)
    IEnumerator ReturnEffect(GameObject effect, float time, Transform follow)
    {
        float flowTime = 0f;

        // A time of 0 or less returns the effect without waiting a frame.
        while (flowTime < time)
        {
            // A destroyed follow transform compares equal to null, so the effect then stays where
            // it last was.
            if (follow != null)
            {
                effect.transform.position = follow.position;
            }

            yield return null;
            flowTime += Time.deltaTime;
        }

        GetPool().ReturnObjectToPool(effect);
    }

    #endregion
}
