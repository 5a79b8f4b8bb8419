/*
 * Platform hooks for the Google Play Games client. IClientImpl builds the platform configuration
 * and token clients, and fetches player stats through a native API client pointer. TokenClient
 * reads tokens and email. DataSource selects cached or network-only reads.
 */
namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();
		TokenClient CreateTokenClient(string playerId, bool reset);
		/// <summary>
		/// Stats arrive through the callback, paired with a status code, instead of as a return
		/// value.
		/// </summary>
		void GetPlayerStats(System.IntPtr apiClientPtr, System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
	}

	internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);

	internal interface TokenClient
	{
		string GetEmail();
		/// <summary>
		/// Callback overload delivers a status code together with the email.
		/// </summary>
		void GetEmail(System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);
		string GetAccessToken();
		void GetIdToken(string serverClientId, System.Action<string> idTokenCallback);
		void SetRationale(string rationale);
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1,
	}
}
