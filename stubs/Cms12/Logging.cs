// Stand-in for the CMS 12 host's EPiServer.Logging: a logger that writes warnings and errors to
// standard error and drops trace and debug lines. Not the real product.
using System;
using System.Runtime.CompilerServices;

namespace EPiServer.Logging
{
    public interface ILogger
    {
        void Trace(string message, params object[] args);
        void Debug(string message, params object[] args);
        void Warning(string message, params object[] args);
        void Error(string message, params object[] args);
    }

    public static class LogManager
    {
        public static ILogger GetLogger([CallerFilePath] string source = "") => new ConsoleLogger();

        private class ConsoleLogger : ILogger
        {
            public void Trace(string message, params object[] args) { }
            public void Debug(string message, params object[] args) { }
            public void Warning(string message, params object[] args) => Write("WARN", message, args);
            public void Error(string message, params object[] args) => Write("ERROR", message, args);

            private static void Write(string level, string message, object[] args)
            {
                Console.Error.WriteLine(level + ": " + message + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
            }
        }
    }
}
