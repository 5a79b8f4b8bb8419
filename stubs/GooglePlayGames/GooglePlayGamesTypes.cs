// Stand-in for types of the Google Play Games plug-in named by the project's copied interfaces
// (src/GooglePlayGames/GooglePlayGames.cs): types only, nothing calls them.
namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
    }

    public class PlayerStats
    {
    }
}
