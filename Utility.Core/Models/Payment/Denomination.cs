/*
 * One line of a cash-drawer count. billCoin is the face value as text, billAmt is how many were
 * counted, and denTotal is their product. Three places compute that product: the DenominationVo
 * constructor leaves it unrounded, while the (string, int) constructor and createDenTotal round it
 * to two places through a "0.00" string. ToDenominationVo copies all three values back out as they
 * stand.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Payment
{
    [Serializable]
    public class Denomination : BaseViewModel
    {

        /// <summary>
        /// A parameterless constructor lets model binding create an empty instance before it sets
        /// the properties.
        /// </summary>
        public Denomination() { }

        /// <summary>
        /// The total is the count times the face value as a decimal, e.g. "0.25" and 4 give 1.00. A null
        /// count gives null, which Convert.ToDecimal turns into 0.
        /// </summary>
        public Denomination(DenominationVo denominationVo)
        {
            billCoin = denominationVo.billCoin;
            billAmt = denominationVo.billAmt;

            denTotal = Convert.ToDecimal(denominationVo.billAmt * StringUtil.ConvertToDecimal(billCoin));
        }

        /// <summary>
        /// Copies denTotal without recomputing it, so callers should refresh the total first if
        /// billAmt or billCoin changed.
        /// </summary>
        public DenominationVo ToDenominationVo()
        {
            var denominationVo = new DenominationVo();
            denominationVo.billAmt = billAmt;
            denominationVo.billCoin = billCoin;
            denominationVo.denTotal = denTotal;

            return denominationVo;
        }

        /// <summary>
        /// The product is formatted as "0.00" and parsed back, which rounds it to cents; for
        /// example "0.10" and 3 give 0.30.
        /// </summary>
        public Denomination(string billCoin, int billAmt)
        {
            this.billCoin = billCoin;
            this.billAmt = billAmt;
            denTotal = Convert.ToDecimal((billAmt * StringUtil.ConvertToDecimal(billCoin)).ToString("0.00"));
        }

        public string billCoin { get; set; }
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        [Display(Name = "CashDrawerDenoMultiply", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount(false)]
        public int? billAmt { get; set; }
        [cIsAmount(false)]
        public decimal denTotal { get; set; }

        /// <summary>
        /// Resets the total to 0 and recomputes it only for a positive count, so a zero, negative
        /// or null count leaves 0.00. A null count is turned into 0 only after the comparison,
        /// where null &gt; 0 is false. A non-numeric face value makes Convert.ToDecimal throw.
        /// </summary>
        public void createDenTotal()
        {
            denTotal = 0.00m;
            if (billAmt > 0)
            {
                denTotal = Convert.ToDecimal((Convert.ToDecimal(StringUtil.trim(billCoin)) * Convert.ToDecimal(billAmt)).ToString("0.00"));
            }
            if (billAmt == null)
            {
                billAmt = 0;
            }
        }

    }
}
