using Serilog;

namespace GenUtil.Util
{
    /// <summary>
    /// Logger of one class, writing through Serilog's static Log with the class as SourceContext.
    /// The Serilog logger is looked up on each call, so loggers made before the host configures
    /// Serilog still write to the configured sinks.
    /// </summary>
    public class AppLogger
    {
        private readonly Type type;

        public AppLogger(Type type)
        {
            this.type = type;
        }

        public void debug(string message) => Log.ForContext(type).Debug(message);

        public void info(string message) => Log.ForContext(type).Information(message);

        public void fatal(string message) => Log.ForContext(type).Fatal(message);

        public void fatal(string message, Exception e) => Log.ForContext(type).Fatal(e, message);
    }
}
