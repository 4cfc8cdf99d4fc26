/*
 * Exposes AppUtil through an interface. unpackWafFields takes the HttpRequest and returns a bool,
 * and extractMessages takes and returns AppErrors.
 */
using Microsoft.AspNetCore.Http;
using Utility.Standard.Util;

namespace Utility.Standard.Interface
{
    /// <summary>What callers use of AppUtil through Constants.AppUtil.</summary>
    public interface IAppUtil
    {
        void ApplyTLS1Configuration();
        AppErrors extractMessages(AppErrors mcsErrors);
        string getPhysicalPath(string virtualPath);
        bool unpackWafFields(HttpRequest request);
    }
}
