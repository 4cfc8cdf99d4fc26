using Microsoft.Extensions.Configuration;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Base of the settings classes over the configuration section "AppSettings": a key is read from
    /// "AppSettings:mcs:commonKeys:{key}", else "AppSettings:{key}".
    /// </summary>
    public abstract class AppSettingsSection
    {
        private readonly IConfiguration configuration;

        protected AppSettingsSection(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        protected string get(string key) => configuration["AppSettings:mcs:commonKeys:" + key] ?? configuration["AppSettings:" + key];
    }
}
