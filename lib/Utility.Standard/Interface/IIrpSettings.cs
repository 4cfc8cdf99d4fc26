namespace Utility.Standard.Interface
{
    public interface IIrpSettings
    {
        /// <summary>"Y" when passwords are kept encrypted with CelticEncryption, otherwise Base64.</summary>
        string PasswordEncryptionPhase { get; }
        /// <summary>DEVT, TEST, PROD ...</summary>
        string DeploymentEnvironmentVariable { get; }
        string IsDisplayDocumentScanLink { get; }
    }
}
