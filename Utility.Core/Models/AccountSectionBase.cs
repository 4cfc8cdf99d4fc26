namespace Utility.Core.Models
{
    /// <summary>Base of the permit screens that work within one customer account.</summary>
    public class AccountSectionBase : OOBaseViewModel
    {
        public string AccountNo { get; set; }
    }
}
