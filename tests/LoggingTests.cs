/*
 * Checks that LogClient.Initialize binds one console logger to the main log and to every module
 * log, and that a session fills the headers it knows and warns of the others. Output is caught by
 * swapping Console.Out. Each test calls Initialize itself, since test order is not fixed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sellerix.LoadTest.Base.Protocol;
using Sellerix.Logger;
using Xunit;

namespace Sellerix.LoadTest.Base.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel, so this redirection cannot catch
    /// the lines the scenario tests' runner prints.
    /// </summary>
    [Collection("Console")]
    public class LoggingTests
    {
        private class Session : BaseProtocolSession
        {
        }

        private static string CaptureConsole(Action action)
        {
            TextWriter original = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally so a throwing action cannot leave later tests writing into
                // this buffer.
                Console.SetOut(original);
            }
            return output.ToString();
        }

        [Fact]
        public void InitializeBindsOneConsoleLoggerToTheMainLogAndEveryModule()
        {
            LogClient.Initialize();

            var logger = Assert.IsType<CustomLogger>(Log.Logger);
            Assert.Equal(LogLevel.All, logger.Level);
            Assert.Same(logger, Sellerix.ByteParser.InternalLog.Logger);
            Assert.Same(logger, Sellerix.Protocol.InternalLog.Logger);
            Assert.Same(logger, Sellerix.Protocol.Http.InternalLog.Logger);
            Assert.Same(logger, Sellerix.Protocol.Http.Client.InternalLog.Logger);
            Assert.Equal("[Warn] careful" + Environment.NewLine, CaptureConsole(() => Log.Warn("careful")));
            Assert.Equal("[Info] user 7" + Environment.NewLine, CaptureConsole(() => new CustomLogWriter().LogInfo("user {0}", 7)));
        }

        [Fact]
        public void SessionFillsTheAskedHeadersAndWarnsOfAnUnknownOne()
        {
            LogClient.Initialize();
            var session = new Session { UserAppAccessToken = "token", UserAppX = 3, AcceptLanguage = "de" };
            var headers = new Dictionary<string, string>();

            string output = CaptureConsole(() => session.GetRequestRequiredHeaderValues(
                new HashSet<string> { "Accept-Language", "Authorization", "X", "Y" }, headers));

            // Authorization gets a Bearer prefix and X the number as text; the unknown Y is left
            // out of the dictionary and only warned of.
            Assert.Equal(new Dictionary<string, string>
            {
                ["Accept-Language"] = "de",
                ["Authorization"] = "Bearer token",
                ["X"] = "3"
            }, headers);
            Assert.Equal("[Warn] Please add case for header: Y" + Environment.NewLine, output);
        }
    }
}
