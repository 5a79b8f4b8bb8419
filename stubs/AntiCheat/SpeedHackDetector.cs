// Stand-in for the anti-cheat toolkit's speed-hack detector (namespace CodeStage.AntiCheat.Detectors).
// No detector runs here, so stopping it has nothing to stop.
namespace CodeStage.AntiCheat.Detectors
{
    public class SpeedHackDetector
    {
        public static void StopDetection()
        {
        }
    }
}
