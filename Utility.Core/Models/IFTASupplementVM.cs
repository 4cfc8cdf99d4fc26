namespace Utility.Core.Models
{
    /// <summary>The IFTA supplement a permit screen works within; the screens carry it along.</summary>
    public class IFTASupplementVM : BaseViewModel
    {
    }
}
