/*
 * A serializable row for a cash-drawer deposit summary, one per payment type. It holds the type
 * code and description, totals in the native currency and in USD, a deposit count, a verification
 * value, an ordering number and a currency type. Each property only reads and writes its private
 * backing field.
 */
using System;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Payment
{
    [Serializable]
    public class DepositCashDrawerVM
    {
        private string payType;
        private string payTypeDesc;
        /// <summary>
        /// Totals default to 0 rather than null because decimal is not nullable.
        /// </summary>
        private decimal totAmt;
        private decimal totAmtUsd;
        private string depositCount;
        private string verifiedByDMV;
        private int priority_order;
        private string currType;

        public String PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        [cIsAmount(false)]
        public decimal TotAmt
        {
            get { return totAmt; }
            set { totAmt = value; }
        }

        /// <summary>
        /// Only TotAmtUsd carries textbox length and decimal-filter attributes, which marks it as
        /// an entry field; TotAmt has only the amount check.
        /// </summary>
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount(false)]
        public decimal TotAmtUsd
        {
            get { return totAmtUsd; }
            set { totAmtUsd = value; }
        }

        public String PayTypeDesc
        {
            get { return payTypeDesc; }
            set { payTypeDesc = value; }
        }

        public String VerifiedByDMV
        {
            get { return verifiedByDMV; }
            set { verifiedByDMV = value; }
        }

        /// <summary>
        /// The count is held as a string, so arithmetic on it needs a parse first.
        /// </summary>
        public String DepositCount
        {
            get { return depositCount; }
            set { depositCount = value; }
        }
        /// <summary>
        /// Defaults to 0 when never set.
        /// </summary>
        public int Priority_order
        {
            get { return priority_order; }
            set { priority_order = value; }
        }
        public String CurrType
        {
            get { return currType; }
            set { currType = value; }
        }
    }
}
