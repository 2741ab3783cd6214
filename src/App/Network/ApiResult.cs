/*
 * Wraps a network call's outcome: a status plus optional JSON body and error code, with shortcuts
 * for success and error checks.
 */
namespace UnityGame.App.Network
{
    public class ApiResult
    {
        public ApiResult(NetworkStatus.Status status, string json = null, string code = null)
        {
            Status = status;
            ErrorCode = code;
            Json = json;
        }

        public NetworkStatus.Status Status { get; set; }

        public string ErrorCode { get; set; }

        public string Json { get; set; }

        public bool IsFine => Status == NetworkStatus.Status.OK;
        /// <summary>
        /// Relies on enum order: every status at or after LockedAccount is an error, and a status
        /// that is neither OK nor that high counts as neither fine nor error.
        /// </summary>
        public bool IsError => Status >= NetworkStatus.Status.LockedAccount;
    }
}
