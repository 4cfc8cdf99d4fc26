using Microsoft.Extensions.Configuration;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// IIrpSettings over the configuration section "AppSettings" (a key is read from
    /// "AppSettings:mcs:commonKeys:{key}", else "AppSettings:{key}").
    /// </summary>
    public class IrpSettings : IIrpSettings
    {
        private readonly IConfiguration configuration;

        public IrpSettings(IConfiguration configuration)
        {
            this.configuration = configuration;
            Constants.IrpSettings = this;
        }

        private string get(string key) => configuration["AppSettings:mcs:commonKeys:" + key] ?? configuration["AppSettings:" + key];

        public string PasswordEncryptionPhase => get("PasswordEncryptionPhase");
        public string DeploymentEnvironmentVariable => get("DeploymentEnvironmentVariable");
        public string IsDisplayDocumentScanLink => get("IsDisplayDocumentScanLink");
    }
}
