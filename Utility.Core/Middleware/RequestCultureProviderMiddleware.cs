using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace Utility.Core.Middleware
{
    /// <summary>
    /// The request culture provider of the MVC hosts: the culture follows the language preference
    /// kept in the session context. English or no preference gives no result, so the en-US default
    /// applies.
    /// </summary>
    public class RequestCultureProviderMiddleware : RequestCultureProvider
    {
        public override Task<ProviderCultureResult> DetermineProviderCultureResult(HttpContext httpContext)
        {
            string userLanguagePref = httpContext.Session.GetSessionContext().UserLanguagePref;
            if (StringUtil.equalsIgnoreCase(userLanguagePref, Constants.LanguagePreferences.FRENCH))
            {
                return Task.FromResult(new ProviderCultureResult("fr-FR"));
            }
            return NullProviderCultureResult;
        }
    }
}
