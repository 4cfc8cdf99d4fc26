/*
 * Exposes the trace, span and parent span ids as read-only strings.
 */
namespace Utility.Standard.Interface
{
    public interface IHttpTraceIdentifier
    {
        string TraceId { get; }
        string SpanId { get; }
        string ParentSpanId { get; }
    }
}
