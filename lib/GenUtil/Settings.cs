namespace GenUtil
{
    /// <summary>
    /// IRP settings the data layer reads, set once by its host.
    /// </summary>
    public static class IrpSettings
    {
        /// <summary>"Y" when stored credentials are encrypted with CelticEncryption; otherwise Base64.</summary>
        public static string PasswordEncryptionPhase { get; set; }
    }

    /// <summary>
    /// Utility settings the data layer reads, set once by its host.
    /// </summary>
    public static class UtilSettings
    {
        /// <summary>Prefix of the environment variable (prefix + "CELTICENC") holding the credentials secret.</summary>
        public static string EnvironmentVariableForUserCredentials { get; set; }
    }
}
