using Utility.Standard.Util;

namespace Utility.Standard.Interface
{
    /// <summary>
    /// Settings of the web applications (configuration section "AppSettings") and the message catalogue.
    /// </summary>
    public interface IUtilSettings
    {
        /// <summary>The catalogue message of the code, its {0}, {1} ... filled with args.</summary>
        AppError ApplicationMessages(string code, params string[] args);

        /// <summary>The catalogue text of the code as a format string ("CODE [T] text with {0}").</summary>
        string ErrorMessages(string code);

        string MinYear { get; }
        string MaxYear { get; }
        string BaseJuris { get; }
        string AdminRoles { get; }
        string CollectionRoles { get; }
        string AuthenticationForInternalUser { get; }
        string AuthenticationForExternalUser { get; }
        string ReplaceToProxyURl { get; }
        string TurnOnTLS { get; }
        string StartUrl { get; }
        string _EntPath { get; }
        int BLOCK_SIZE { get; }
        bool SecureCookies { get; }
        string Session_State { get; }
        string PSAuthorizationServerId { get; }
        string PSClientId { get; }
        string PSClientSecret { get; }
        string PSCallbackPath { get; }
        string PSSignedOutCallbackPath { get; }
        string PSRemoteSignOutPath { get; }
        string AZInstance { get; }
        string AZTenantId { get; }
        string AZClientId { get; }
        string AZClientSecret { get; }
        string AZCallbackPath { get; }
    }
}
