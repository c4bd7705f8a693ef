/*
 * Holds one simulated user's login credentials: provider, device token, login id and access token,
 * plus an optional refresh token. Values are set only by the constructor. RefreshToken stays null
 * when the caller omits it.
 */
namespace Sellerix.LoadTest.Base.Auth
{
    public sealed class AuthData
    {
        public const string EMPTY = "empty";

        public int LoginProvider { get; private set; }

        public string DeviceToken { get; private set; }

        public string LoginId { get; private set; }

        public string AccessToken { get; private set; }

        public string RefreshToken { get; private set; }

        public AuthData(int loginProvider, string deviceToken, string loginId, string accessToken,
            string refreshToken = null)
        {
            LoginProvider = loginProvider;
            DeviceToken = deviceToken;
            LoginId = loginId;
            AccessToken = accessToken;
            RefreshToken = refreshToken;
        }
    }
}
