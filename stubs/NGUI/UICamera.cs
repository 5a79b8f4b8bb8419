// Stands in for NGUI's UICamera, written from the game's calls: the component on the UI camera
// that the game turns off (enabled = false) to stop taps while a scene loads.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
