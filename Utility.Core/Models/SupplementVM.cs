namespace Utility.Core.Models
{
    /// <summary>The supplement (registration change) a screen works within; the screens carry it along.</summary>
    public class SupplementVM : BaseViewModel
    {
    }
}
