/*
 * Reports identifiers for the current request. TraceId and SpanId use the incoming X-B3 headers
 * and fall back to the active tracing span in lower-case hex, while ParentSpanId comes only from
 * the header.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using Steeltoe.Management.Census.Trace;
using Utility.Standard.Interface;

namespace Utility.Core.Util
{
    /// <summary>
    /// Provides the trace identifiers of the current HTTP request.
    /// </summary>
    public class HttpTraceIdentifier : IHttpTraceIdentifier
    {
        private IHttpContextAccessor _IHttpContextAccessor;
        private ITracing _Tracing;

        public HttpTraceIdentifier(IHttpContextAccessor httpContextAccessor, ITracing Tracing)
        {
            _IHttpContextAccessor = httpContextAccessor;
            _Tracing = Tracing;
        }

        public string Id => _IHttpContextAccessor?.HttpContext?.TraceIdentifier;
        public string TraceId => GetHeader("X-B3-TraceId") is string traceId && !string.IsNullOrWhiteSpace(traceId) ? traceId : _Tracing.Tracer.CurrentSpan.Context.TraceId.ToLowerBase16();
        public string SpanId => GetHeader("X-B3-SpanId") is string spanId && !string.IsNullOrWhiteSpace(spanId) ? spanId : _Tracing.Tracer.CurrentSpan.Context.SpanId.ToLowerBase16();
        public string ParentSpanId => GetHeader("X-B3-ParentSpanId");

        /// <summary>
        /// Returns null when there is no HTTP context or the header is absent. Several values for
        /// one header are cast to a single comma-joined string.
        /// </summary>
        private string GetHeader(string name)
        {
            StringValues? header = _IHttpContextAccessor?.HttpContext?.Request.Headers[name];
            return header.HasValue ? (string)header.Value : null;
        }
    }
}
