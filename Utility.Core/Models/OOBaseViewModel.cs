namespace Utility.Core.Models
{
    /// <summary>Base of the view models of the oversize/overweight permit screens.</summary>
    public class OOBaseViewModel : BaseViewModel
    {
    }
}
