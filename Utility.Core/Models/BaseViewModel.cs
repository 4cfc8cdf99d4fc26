using System;

namespace Utility.Core.Models
{
    /// <summary>
    /// Base of the screens' view models. Serializable, since models derived from it are kept with
    /// session or view state.
    /// </summary>
    [Serializable]
    public class BaseViewModel
    {
    }
}
