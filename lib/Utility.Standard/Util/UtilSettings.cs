/*
 * Serves settings read by key from the AppSettings section, and turns message codes into AppError
 * objects or display strings using an XML message catalogue embedded in the assembly. The
 * catalogue is parsed once, on the first message lookup, and shared by all instances. Setting
 * properties go back to configuration on every read. Construction also publishes the instance
 * through Constants.UtilSettings.
 */
using System.Xml.Linq;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// IUtilSettings over the configuration section "AppSettings" (AppSettingsSection). The messages
    /// come from the catalogue Resources/ApplicationMessages.xml embedded in this assembly.
    /// </summary>
    public class UtilSettings : AppSettingsSection, IUtilSettings
    {
        /// <summary>
        /// Lazy loads at most once per process and caches a thrown exception as well, so a bad
        /// catalogue fails every later lookup the same way.
        /// </summary>
        private static readonly Lazy<Dictionary<string, XElement>> messages = new Lazy<Dictionary<string, XElement>>(() =>
        {
            using Stream stream = typeof(UtilSettings).Assembly.GetManifestResourceStream("Utility.Standard.Resources.ApplicationMessages.xml");
            // Keys are the code attributes; a repeated code makes ToDictionary throw.
            return XDocument.Load(stream).Root.Elements("message").ToDictionary(m => (string)m.Attribute("code"));
        });

        public UtilSettings(IConfiguration configuration) : base(configuration)
        {
            Constants.UtilSettings = this;
        }

        public AppError ApplicationMessages(string code, params string[] args)
        {
            // An unknown code throws KeyNotFoundException rather than returning null.
            XElement message = messages.Value[code];
            // The message text is a composite format string filled from args; fewer args than its
            // placeholders makes string.Format throw.
            return new AppError(code, (string)message.Attribute("type"), string.Format(message.Value, args));
        }

        public string ErrorMessages(string code)
        {
            XElement message = messages.Value[code];
            // Yields "code [type] text"; unlike ApplicationMessages, no arguments are applied, so
            // any placeholders stay in the text.
            return code + " [" + (string)message.Attribute("type") + "] " + message.Value;
        }

        public string MinYear => get("MinYear");
        public string MaxYear => get("MaxYear");
        public string BaseJuris => get("BaseJuris");
        public string AdminRoles => get("AdminRoles");
        public string CollectionRoles => get("CollectionRoles");
        public string AuthenticationForInternalUser => get("AuthenticationForInternalUser");
        public string AuthenticationForExternalUser => get("AuthenticationForExternalUser");
        public string ReplaceToProxyURl => get("ReplaceToProxyURl");
        public string TurnOnTLS => get("TurnOnTLS");
        public string StartUrl => get("StartUrl");
        public string _EntPath => get("_EntPath");
        /// <summary>
        /// Numeric and boolean settings are converted through StringUtil on every read.
        /// </summary>
        public int BLOCK_SIZE => StringUtil.ConvertToInt(get("BLOCK_SIZE"));
        public bool SecureCookies => StringUtil.ConvertToBool(get("SecureCookies"));
        public string Session_State => get("Session_State");
        public string PSAuthorizationServerId => get("PSAuthorizationServerId");
        public string PSClientId => get("PSClientId");
        public string PSClientSecret => get("PSClientSecret");
        public string PSCallbackPath => get("PSCallbackPath");
        public string PSSignedOutCallbackPath => get("PSSignedOutCallbackPath");
        public string PSRemoteSignOutPath => get("PSRemoteSignOutPath");
        public string AZInstance => get("AZInstance");
        public string AZTenantId => get("AZTenantId");
        public string AZClientId => get("AZClientId");
        public string AZClientSecret => get("AZClientSecret");
        public string AZCallbackPath => get("AZCallbackPath");
    }
}
