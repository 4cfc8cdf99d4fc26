namespace Utility.Standard.Util
{
    /// <summary>
    /// What the application keeps about the signed-in user and the record being worked on.
    /// </summary>
    public class SessionContext
    {
        public SessionContext()
        {
        }

        /// <summary>A copy of every property of the given context.</summary>
        public SessionContext(SessionContext context)
        {
            foreach (var property in typeof(SessionContext).GetProperties())
            {
                if (property.CanWrite)
                {
                    property.SetValue(this, property.GetValue(context));
                }
            }
        }

        /// <summary>"E" English or "F" French (Constants.LanguagePreferences).</summary>
        public string UserLanguagePref { get; set; }
        public string UserThemePref { get; set; }
        public string Role { get; set; }
        public int AccountNumber { get; set; }
        public string IrpFunction { get; set; }
        public string VinNo { get; set; }
        /// <summary>The application the user works in: "ENT" (or blank), "IRP", "O/O" or "PRMT", "IFTA", "FTAX".</summary>
        public string ApplicationType { get; set; }
        /// <summary>True for staff users, false for the public.</summary>
        public bool IsInternal { get; set; }
        /// <summary>The action under way within the function, e.g. "PaymentCollection".</summary>
        public string Action { get; set; }
        public string PermitCd { get; set; }
        /// <summary>Constants.ErrorCorrectionModule value of the error correction under way.</summary>
        public string OperationLevel { get; set; }
        public bool IsTrailerFleet { get; set; }
        public bool IsIntrastateFleet { get; set; }
        public string SupplementDescHeader { get; set; }
    }
}
