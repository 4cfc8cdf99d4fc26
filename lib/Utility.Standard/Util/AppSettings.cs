/*
 * Reads named keys from the AppSettings section through the inherited get. Each property calls get
 * with its own key on every access, and no value is stored in this class.
 */
using Microsoft.Extensions.Configuration;
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>
    /// IAppSettings over the configuration section "AppSettings" (AppSettingsSection). AppUtil publishes it as Constants.AppSettings.
    /// </summary>
    public class AppSettings : AppSettingsSection, IAppSettings
    {
        public AppSettings(IConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Each timeout goes through StringUtil.ConvertToInt and is then held as double; this class
        /// sets no unit.
        /// </summary>
        public double SendTimeout => StringUtil.ConvertToInt(get("SendTimeout"));
        public double ReceiveTimeout => StringUtil.ConvertToInt(get("ReceiveTimeout"));
        public double OpenTimeout => StringUtil.ConvertToInt(get("OpenTimeout"));
        public double CloseTimeout => StringUtil.ConvertToInt(get("CloseTimeout"));
        /// <summary>
        /// ConfigFile and the two paths after it are returned as read, with no conversion.
        /// </summary>
        public string ConfigFile => get("ConfigFile");
        public string ConfigFileForEnv => get("ConfigFileForEnv");
        public string FeeConfigFilePath => get("FeeConfigFilePath");
    }
}
