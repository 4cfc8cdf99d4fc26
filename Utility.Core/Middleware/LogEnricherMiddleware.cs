using Microsoft.AspNetCore.Http;
using Serilog.Context;
using Utility.Standard.Interface;

namespace Utility.Core.Middleware
{
    /// <summary>
    /// Adds the request's trace ids to the log context, so every event logged while the request
    /// runs carries them.
    /// </summary>
    public class LogEnricherMiddleware
    {
        private readonly RequestDelegate next;

        public LogEnricherMiddleware(RequestDelegate next)
        {
            this.next = next;
        }

        public async Task InvokeAsync(HttpContext context, IHttpTraceIdentifier httpTraceIdentifier)
        {
            using (LogContext.PushProperty("TraceId", httpTraceIdentifier.TraceId))
            using (LogContext.PushProperty("SpanId", httpTraceIdentifier.SpanId))
            using (LogContext.PushProperty("ParentSpanId", httpTraceIdentifier.ParentSpanId))
            {
                await next(context);
            }
        }
    }
}
