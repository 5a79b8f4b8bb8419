using UnityEngine;

/// <summary>
/// Camera control component. UIIngamePanel only names it in a property; nothing in the scripts
/// sets or uses it.
/// </summary>
public class CameraController : MonoBehaviour
{
}
