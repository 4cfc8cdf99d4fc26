namespace Utility.Core.Util
{
    /// <summary>
    /// Marks a money field: it is shown with two decimals, and with the dollar label in front when
    /// it is a currency amount (see CelticHtmlHelper.cDisplayForView).
    /// </summary>
    public class cIsAmountAttribute : System.Attribute
    {
        public bool IsCurrency { get; }

        public cIsAmountAttribute(bool isCurrency)
        {
            IsCurrency = isCurrency;
        }
    }
}
