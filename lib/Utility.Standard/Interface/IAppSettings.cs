namespace Utility.Standard.Interface
{
    public interface IAppSettings
    {
        /// <summary>Web service timeouts in minutes.</summary>
        double SendTimeout { get; }
        double ReceiveTimeout { get; }
        double OpenTimeout { get; }
        double CloseTimeout { get; }
        /// <summary>The base config XML ("~/..."), the environment's XML merged over it, and the fee config folder.</summary>
        string ConfigFile { get; }
        string ConfigFileForEnv { get; }
        string FeeConfigFilePath { get; }
    }
}
