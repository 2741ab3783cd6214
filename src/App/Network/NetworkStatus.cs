namespace UnityGame.App.Network
{
    public static class NetworkStatus
    {
        /// <summary>
        /// The order matters: ApiResult treats LockedAccount and every status after it as an error.
        /// </summary>
        public enum Status
        {
            OK,
            Retry,
            LockedAccount,
        }
    }
}
