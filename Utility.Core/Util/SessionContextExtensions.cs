using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace Utility.Core.Util
{
    public static class SessionContextExtensions
    {
        /// <summary>
        /// The context stored in the session as JSON under WebSessionContext.SessionKey. With none
        /// stored, or a session store that cannot be read, a fresh context: never null.
        /// </summary>
        public static WebSessionContext GetSessionContext(this ISession session)
        {
            string json = session.GetString(WebSessionContext.SessionKey);
            return (json == null ? null : JsonConvert.DeserializeObject<WebSessionContext>(json)) ?? new WebSessionContext();
        }
    }
}
