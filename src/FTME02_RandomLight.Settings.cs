using UnityEngine;

/// <summary>
/// The other half of FTME02_RandomLight: the flicker settings Main reads and the Start that runs
/// Main as a coroutine (the engine calls Start, not Main).
/// </summary>
public partial class FTME02_RandomLight : MonoBehaviour
{
    public float minFlickerIntensity;
    public float maxFlickerIntensity;
    public float flickerSpeed;
    private int randomizer;

    void Start()
    {
        StartCoroutine(Main());
    }
}
