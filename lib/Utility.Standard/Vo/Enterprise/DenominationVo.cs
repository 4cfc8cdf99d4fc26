namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>One count of a bill or coin in the cash drawer: face value, how many, and their total.</summary>
    public class DenominationVo
    {
        public string billCoin { get; set; }
        public int? billAmt { get; set; }
        public decimal denTotal { get; set; }
    }
}
