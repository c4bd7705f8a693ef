/*
 * Read-only identity of a simulated user: numeric id, name and wallet id.
 */
namespace Sellerix.LoadTest.Base.Networking.Authentication
{
    /// <summary>
    /// Our UserInfo object
    /// </summary>
    public readonly struct UserInfo
    {
        public long UserId { get; }
        public string UserName { get; }
        public string WalletId { get; }

        /// <summary>
        /// This form sets WalletId to an empty string rather than null, so WalletId is null only
        /// when null is passed to the other constructor.
        /// </summary>
        public UserInfo(long userId, string userName)
        {
            UserId = userId;
            UserName = userName;
            WalletId = "";
        }

        public UserInfo(long userId, string userName, string walletId)
        {
            UserId = userId;
            UserName = userName;
            WalletId = walletId;
        }
    }
}
