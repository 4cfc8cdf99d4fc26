using CelticEncryption;

namespace GenUtil.Util
{
    /// <summary>
    /// The credential helper of the data layer. It behaves as the web library's
    /// AppUtil.getPasswordDecrypted, which the data layer may not reference.
    /// </summary>
    public static class AppUtil
    {
        private static AppLogger logger = new AppLogger(typeof(AppUtil));

        /// <summary>
        /// Decrypts a stored credential with the secret of the environment variable
        /// environmentVariable + "CELTICENC" ("DEVT" when blank) and the date it was encrypted with,
        /// or Base64-decodes it when the encryption phase is not "Y". A blank value, or one that
        /// cannot be decrypted, gives "".
        /// </summary>
        public static string getPasswordDecrypted(string value, DateTime encryptionDt, string environmentVariable = "")
        {
            logger.debug("Entering AppUtil.getPasswordDecrypted()");
            string passwordDecrypted = "";
            try
            {
                if (StringUtil.isNotBlank(value))
                {
                    string environment = StringUtil.isNotBlank(environmentVariable) ? environmentVariable : "DEVT";
                    logger.info("Entering AppUtil.getPasswordDecrypted()" + environment);
                    if (StringUtil.equalsIgnoreCase(IrpSettings.PasswordEncryptionPhase, "Y"))
                    {
                        passwordDecrypted = global::CelticEncryption.CelticEncryption.DecryptData(EncryptionType.AES, value, environment + "CELTICENC", encryptionDt);
                    }
                    else
                    {
                        passwordDecrypted = new Base64Decoder().GetDecoded(value);
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in AppUtil.getPasswordDecrypted():" + exp.Message, exp);
            }
            logger.debug("Exiting AppUtil.getPasswordDecrypted()");
            return passwordDecrypted;
        }
    }
}
