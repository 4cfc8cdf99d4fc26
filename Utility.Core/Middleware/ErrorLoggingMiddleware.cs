using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Utility.Core.Middleware
{
    /// <summary>
    /// Logs an unhandled exception with the request it came from, then rethrows it so the
    /// exception handler further up the pipeline still answers the request.
    /// </summary>
    public class ErrorLoggingMiddleware
    {
        private readonly RequestDelegate next;
        private readonly ILogger<ErrorLoggingMiddleware> logger;

        public ErrorLoggingMiddleware(RequestDelegate next, ILogger<ErrorLoggingMiddleware> logger)
        {
            this.next = next;
            this.logger = logger;
        }

        public async Task InvokeAsync(HttpContext context)
        {
            try
            {
                await next(context);
            }
            catch (Exception e)
            {
                logger.LogError(e, "Unhandled exception on {Method} {Path}", context.Request.Method, context.Request.Path);
                throw;
            }
        }
    }
}
