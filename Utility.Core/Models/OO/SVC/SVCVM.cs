/*
 * Holds display data for an SVC record as plain string properties. These include English and
 * French variants of the authorizing-movement text, each with a separate parsed form, plus a
 * comments model and a SpecialFieldVM. A SessionContext is kept in a private field that is reached
 * only through the Java-style get and set methods, so property-based model binding never fills it.
 */
using Microsoft.AspNetCore.Mvc.Localization;
using Utility.Core.Models.Comments;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.SVC
{
    public class SVCVM : OOBaseViewModel
    {
        private SessionContext sessionContext;

        public string AccountNo { get; set; }
        public string LegalName { get; set; }
        public string ApplicationNo { get; set; }
        public string Cvor { get; set; }
        public string NscNo { get; set; }
        public string ExemptionCode { get; set; }
        public string TransactionType { get; set; }
        public string PermitNo { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string AuthorizingMovementOfEn { get; set; }
        public string AuthorizingMovementOfFr { get; set; }
        public string AuthorizingMovementOfEnParsed { get; set; }
        public string AuthorizingMovementOfFrParsed { get; set; }

        public CommentsVM commentsVM1 { get; set; }
        /// <summary>
        /// Starts as a new empty SpecialFieldVM, so reading the property gives null only if a
        /// caller assigns null through the setter.
        /// </summary>
        private SpecialFieldVM _SpecialFieldVMSVCDetails = new SpecialFieldVM();
        public SpecialFieldVM SpecialFieldVMSVCDetails
        {
            get { return _SpecialFieldVMSVCDetails; }
            set { _SpecialFieldVMSVCDetails = value; }
        }

        public SessionContext getSessionContext()
        {
            return sessionContext;
        }
        public void setSessionContext(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }
    }
}
