// Stand-in for types of the Android play-services bindings named by the project's copied
// interfaces (src/Com/Google/Android/Gms/Common/Api/Com.Google.Android.Gms.cs):
// types only, nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public abstract class PendingResult<R>
    {
    }

    public abstract class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }

    public interface PlayerStats
    {
    }
}
