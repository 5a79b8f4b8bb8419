using UnityEngine;

/// <summary>
/// Shakes its object (the "Main Camera Parent") while shakeDuration is above 0: each frame the
/// local position is moved up to shakeAmount on every axis from where it stood when the shake
/// began, and shakeDuration counts down by the frame time. When it runs out the position is put
/// back.
/// </summary>
public class CameraShake2 : MonoBehaviour
{
    public float shakeAmount;       // 흔들림 크기
    public float shakeDuration;     // 남은 시간 (초)

    private Vector3 _originalPos;
    private bool _isShaking;

    void Update()
    {
        if (shakeDuration > 0)
        {
            if (!_isShaking)
            {
                _originalPos = transform.localPosition;
                _isShaking = true;
            }

            transform.localPosition = _originalPos + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount));
            shakeDuration -= Time.deltaTime;
        }
        else if (_isShaking)
        {
            shakeDuration = 0;
            transform.localPosition = _originalPos;
            _isShaking = false;
        }
    }
}
