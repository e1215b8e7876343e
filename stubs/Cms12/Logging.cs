// Stand-in for EPiServer.Logging of the CMS 12 and CMS 11 hosts: a logger that writes warnings and
// errors to standard error and drops trace, debug and information lines. Not the real product.
using System;

namespace EPiServer.Logging
{
    public interface ILogger
    {
        void Trace(string message, params object[] args);
        void Debug(string message, params object[] args);
        void Information(string message, params object[] args);
        void Warning(string message, params object[] args);
        void Error(string message, params object[] args);
        void Log(Level level, string message, Exception exception);
    }

    public enum Level { Trace, Debug, Information, Warning, Error, Critical }

    public static class LogManager
    {
        public static ILogger GetLogger(Type type = null) => new ConsoleLogger();

        private class ConsoleLogger : ILogger
        {
            public void Trace(string message, params object[] args) { }
            public void Debug(string message, params object[] args) { }
            public void Information(string message, params object[] args) { }
            public void Warning(string message, params object[] args) => Write("WARN", message, args);
            public void Error(string message, params object[] args) => Write("ERROR", message, args);
            public void Log(Level level, string message, Exception exception)
            {
                if (level >= Level.Warning) Write(level.ToString().ToUpperInvariant(), message, new object[] { exception });
            }

            private static void Write(string level, string message, object[] args)
            {
                Console.Error.WriteLine(level + ": " + message + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
            }
        }
    }
}
