namespace Sellerix.LoadTest.Base
{
    /// <summary>
    /// BaseConfiguration is a read only property bag, that we are passing around our application. This should only be provisioned at startup.
    /// </summary>
    public class BaseConfiguration
    {
        /// <summary>
        /// The amount of second we will take to open all the simulated player sessions.
        /// </summary>
        public int InjectInterval { get; set; }

        /// <summary>
        /// Bot session Run time in seconds... After this amount of time our simulated player will stop.
        /// </summary>
        public int RunTime { get; set; }

        /// <summary>
        /// How many simulated player sessions will we run concurrently.
        /// </summary>
        public int ConcurrencyPerScenario { get; set; }

        /// <summary>
        /// Api url that would point to the backend server.
        /// </summary>
        public string ApiUrl { get; set; }

        /// <summary>
        /// TestName is the name of the test example: Main App Test.
        /// </summary>
        public string TestName { get; set; }

        /// <summary>
        /// TestSuite is the name of the directory where all the load test will be hosted, exmaple: Baccarat, App, Slot ...
        /// </summary>
        public string TestSuite { get; set; }
    }
}
