using System;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The session context of the web applications. It is kept in the ASP.NET Core session as JSON
    /// (see SessionContextExtensions.GetSessionContext).
    /// </summary>
    [Serializable]
    public class WebSessionContext : SessionContext
    {
        /// <summary>The session key the context is stored under.</summary>
        public const string SessionKey = "SessionContext";

        /// <summary>The screen action the user is on, e.g. RECONCILE_SEARCH (the cash-drawer pages fold their counts on some).</summary>
        public string CurrentAction { get; set; }
    }
}
