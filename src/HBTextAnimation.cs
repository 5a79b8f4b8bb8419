/*
 * Animates a label as "Connecting" followed by up to three dots, adding one every 0.3 seconds and
 * restarting whenever the object is enabled.
 */
using UnityEngine;

public class HBTextAnimation : MonoBehaviour
{
    public UILabel label;
    private int currentSuffixNum;
    private float currentTime;
    private string prefix = "Connecting";
    private string suffix = ".";
    private int maxSuffixNum = 3;
    private float delayTime = 0.3f;

    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    void OnEnable()
    {
        Initialize();
    }

    private void Initialize()
    {
        label.text = prefix;
        currentSuffixNum = 0;
        currentTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        currentTime += Time.deltaTime;
        if (currentTime > delayTime)
        {
            label.text += suffix;
            currentSuffixNum++;
            currentTime = 0;

            // The fourth dot is appended and cleared in the same frame, so the visible cycle is
            // zero to three dots.
            if (currentSuffixNum > maxSuffixNum)
            {
                label.text = prefix;
                currentSuffixNum = 0;
            }
        }

    }



}
