/*
 * Sends the Sellerix logger and the internal logs of the ByteParser and protocol modules to the
 * console. Initialize builds one CustomLogger at LogLevel.All around a CustomLogWriter. It hands
 * that same instance to the main Log and to each module, so all of them share one level and one
 * writer.
 */
using Sellerix.Logger;
using Log = Sellerix.Logger.Log;

namespace Sellerix.LoadTest.Base
{
    public class LogClient
    {
        public static void Initialize()
        {
            // Configure logger
            SetSellerixLogLevel(LogLevel.All);
        }

        private static void SetSellerixLogLevel(LogLevel logLevel)
        {
            CustomLogWriter customLogWriter = new CustomLogWriter();
            CustomLogger customLogger = new CustomLogger(logLevel, customLogWriter);

            // Bind main logger
            Log.Logger = customLogger;

            // Bind moudles logger
            ByteParser.InternalLog.Init(customLogger);
            Sellerix.Protocol.InternalLog.Init(customLogger);
            Sellerix.Protocol.Http.InternalLog.Init(customLogger);
            Sellerix.Protocol.Http.Client.InternalLog.Init(customLogger);
        }
    }

    /// <summary>
    /// Holds the level and writer given at construction; neither can be changed afterwards.
    /// </summary>
    public class CustomLogger : ILog
    {
        public LogLevel Level { get; }

        public ILogWriter Writer { get; }

        public CustomLogger(LogLevel level, ILogWriter writer)
        {
            Level = level;
            Writer = writer;
        }
    }

    public class CustomLogWriter : ILogWriter
    {
        public static readonly CustomLogWriter Instance = new CustomLogWriter();
        
        public void LogDebug(string format, params object[] list)
        {
            // The prefix goes in front of format and list fills its placeholders, so Debug with
            // format "id {0}" and list [7] prints "[Debug] id 7".
            System.Console.WriteLine($"[Debug] {format}", list);
        }

        public void LogInfo(string format, params object[] list)
        {
            System.Console.WriteLine($"[Info] {format}", list);
        }

        public void LogWarning(string format, params object[] list)
        {
            System.Console.WriteLine($"[Warn] {format}", list);
        }

        public void LogError(string format, params object[] list)
        {
            System.Console.WriteLine($"[Error] {format}", list);
        }

        public void LogFatal(string format, params object[] list)
        {
            System.Console.WriteLine($"[Fatal] {format}", list);
        }
    }
}
