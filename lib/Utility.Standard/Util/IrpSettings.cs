/*
 * Reads three string settings by key from the AppSettings section through the inherited get.
 */
using Microsoft.Extensions.Configuration;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// IIrpSettings over the configuration section "AppSettings" (AppSettingsSection).
    /// </summary>
    public class IrpSettings : AppSettingsSection, IIrpSettings
    {
        public IrpSettings(IConfiguration configuration) : base(configuration)
        {
            // Publishes this instance in a static slot that every construction overwrites, so the
            // most recently built settings win.
            Constants.IrpSettings = this;
        }

        public string PasswordEncryptionPhase => get("PasswordEncryptionPhase");
        public string DeploymentEnvironmentVariable => get("DeploymentEnvironmentVariable");
        public string IsDisplayDocumentScanLink => get("IsDisplayDocumentScanLink");
    }
}
