// Stand-in for EPiServer.Logging of the CMS 12 and CMS 11 hosts: a logger that fills the message
// format with its arguments and writes the lines from LogManager.MinimumLevel up (warnings and
// errors unless a caller lowers it) to standard error. Not the real product.
using System;
using System.Globalization;

namespace EPiServer.Logging
{
    public interface ILogger
    {
        void Trace(string message, params object[] args);
        void Debug(string message, params object[] args);
        void Information(string message, params object[] args);
        void Warning(string message, params object[] args);
        void Warning(string message, Exception exception);
        void Error(string message, params object[] args);
        void Error(string message, Exception exception);
        void Log(Level level, string message, Exception exception);
    }

    public enum Level { Trace, Debug, Information, Warning, Error, Critical }

    public static class LogManager
    {
        public static Level MinimumLevel { get; set; } = Level.Warning;

        /// <summary>
        /// The type argument is ignored, whereas the host uses it to name the logger. Every call
        /// returns the same kind of console writer, and all of them share MinimumLevel.
        /// </summary>
        public static ILogger GetLogger(Type type = null) => new ConsoleLogger();

        private class ConsoleLogger : ILogger
        {
            public void Trace(string message, params object[] args) => Write(Level.Trace, message, args);
            public void Debug(string message, params object[] args) => Write(Level.Debug, message, args);
            public void Information(string message, params object[] args) => Write(Level.Information, message, args);
            public void Warning(string message, params object[] args) => Write(Level.Warning, message, args);
            public void Warning(string message, Exception exception) => Log(Level.Warning, message, exception);
            public void Error(string message, params object[] args) => Write(Level.Error, message, args);
            public void Error(string message, Exception exception) => Log(Level.Error, message, exception);
            public void Log(Level level, string message, Exception exception)
            {
                if (level >= MinimumLevel) Console.Error.WriteLine(level.ToString().ToUpperInvariant() + ": " + message + (exception != null ? " " + exception : ""));
            }

            private void Write(Level level, string message, object[] args)
            {
                if (level >= MinimumLevel) Log(level, args.Length > 0 ? string.Format(CultureInfo.InvariantCulture, message, args) : message, null);
            }
        }
    }
}
