using Microsoft.Extensions.Configuration;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// IAppSettings over the configuration section "AppSettings" (a key is read from
    /// "AppSettings:mcs:commonKeys:{key}", else "AppSettings:{key}"). AppUtil publishes it as Constants.AppSettings.
    /// </summary>
    public class AppSettings : IAppSettings
    {
        private readonly IConfiguration configuration;

        public AppSettings(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        private string get(string key) => configuration["AppSettings:mcs:commonKeys:" + key] ?? configuration["AppSettings:" + key];

        public double SendTimeout => StringUtil.ConvertToInt(get("SendTimeout"));
        public double ReceiveTimeout => StringUtil.ConvertToInt(get("ReceiveTimeout"));
        public double OpenTimeout => StringUtil.ConvertToInt(get("OpenTimeout"));
        public double CloseTimeout => StringUtil.ConvertToInt(get("CloseTimeout"));
        public string ConfigFile => get("ConfigFile");
        public string ConfigFileForEnv => get("ConfigFileForEnv");
        public string FeeConfigFilePath => get("FeeConfigFilePath");
    }
}
