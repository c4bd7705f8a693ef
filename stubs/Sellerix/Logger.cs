// Stand-in for the maker's Sellerix.Logger package, which no registry here serves.

namespace Sellerix.Logger
{
    /// <summary>
    /// All, then one level a writer method, in order; a logger lets through its own level and those
    /// after it.
    /// </summary>
    public enum LogLevel
    {
        All,
        Debug,
        Info,
        Warning,
        Error,
        Fatal
    }

    public interface ILog
    {
        LogLevel Level { get; }

        ILogWriter Writer { get; }
    }

    public interface ILogWriter
    {
        void LogDebug(string format, params object[] list);

        void LogInfo(string format, params object[] list);

        void LogWarning(string format, params object[] list);

        void LogError(string format, params object[] list);

        void LogFatal(string format, params object[] list);
    }

    /// <summary>
    /// The main logger; writes nothing until one is bound.
    /// </summary>
    public static class Log
    {
        public static ILog Logger { get; set; }

        public static void Warn(string message)
        {
            ILog logger = Logger;
            if (logger != null && logger.Level <= LogLevel.Warning)
            {
                logger.Writer.LogWarning("{0}", message);
            }
        }
    }

    /// <summary>
    /// Keeps one module's logger; each module's InternalLog passes its own type, so each keeps its
    /// own.
    /// </summary>
    public abstract class ModuleLog<TModule>
    {
        public static ILog Logger { get; private set; }

        public static void Init(ILog logger)
        {
            Logger = logger;
        }
    }
}
