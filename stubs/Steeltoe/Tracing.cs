// Stand-in for Steeltoe tracing (Steeltoe.Management.Census.Trace), which is not served here.
// It keeps the shape that HttpTraceIdentifier reads: Tracer.CurrentSpan.Context.TraceId/SpanId
// .ToLowerBase16(). The ids are the real ones of System.Diagnostics.Activity.Current, the span
// ASP.NET Core opens for each request; with no current activity they are all zeros, as Steeltoe's
// blank span gives.
using System.Diagnostics;

namespace Steeltoe.Management.Census.Trace
{
    public interface ITracing
    {
        Tracer Tracer { get; }
    }

    public class Tracing : ITracing
    {
        public Tracer Tracer { get; } = new Tracer();
    }

    public class Tracer
    {
        public Span CurrentSpan => new Span(Activity.Current?.Context ?? default);
    }

    public class Span
    {
        public Span(ActivityContext context)
        {
            Context = context;
        }

        public ActivityContext Context { get; }
    }

    public static class TraceIdExtensions
    {
        public static string ToLowerBase16(this ActivityTraceId traceId) => traceId.ToHexString();

        public static string ToLowerBase16(this ActivitySpanId spanId) => spanId.ToHexString();
    }
}
