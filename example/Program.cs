/*
 * Starts logging, stores the run settings, builds the dependency container and runs one two-step
 * scenario through NBomberRunner, which prints the ok and failed counts. ExampleContainer supplies
 * the networking settings and registers ExampleSession, and ExampleScenario resolves its services
 * from the built context each time a step runs. The settings must be stored before
 * CreateContainer, because building the container reads its server URL from them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NBomber.Contracts;
using NBomber.CSharp;
using Sellerix.IOC;
using Sellerix.LoadTest.Base;
using Sellerix.LoadTest.Base.Configuration;
using Sellerix.LoadTest.Base.Networking;
using Sellerix.LoadTest.Base.Protocol;
using Sellerix.LoadTest.Base.Scenarios;
using Sellerix.Protocol.Http.Client.RequestRunner.Configuration;
using Sellerix.Protocol.Http.Interfaces;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Protocol.Types.Interfaces;
using Step = Sellerix.LoadTest.Base.Scenarios.Step;

namespace Example
{
    /// <summary>
    /// A load-test suite's part: configure, build the container, run one scenario. It sends no
    /// network traffic.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            LogClient.Initialize();
            // SetConfigureation stores the settings statically. The scenario test's count reads
            // them as ticks of InjectInterval seconds over RunTime seconds, rising to
            // ConcurrencyPerScenario copies. Read that way, 1, 3 and 2 give three ticks starting
            // ceil(2*1/3)=1, ceil(2*2/3)=2 and ceil(2*3/3)=2 copies, five runs in all.
            BaseContainer.SetConfigureation(new BaseConfiguration
            {
                ApiUrl = "http://127.0.0.1:5000",
                InjectInterval = 1,
                RunTime = 3,
                ConcurrencyPerScenario = 2,
                TestName = "Example",
                TestSuite = "Example"
            });

            IContext context = new ExampleContainer().CreateContainer();
            var scenario = new ExampleScenario(context.Resolve<BaseConfiguration>(), context);

            // Run blocks until every injected copy has finished; its returned counts are dropped,
            // so only the printed lines remain.
            NBomberRunner.RegisterScenarios(scenario.GetScenario()).Run();
        }
    }

    public class ExampleContainer : BaseContainer
    {
        protected override (NetworkingConfiguration, GameApiConfig) GetConfiguration()
        {
            // One NetworkingConfiguration object goes into both tuple items, so the listener and
            // GameApiConfig share it.
            var networking = new NetworkingConfiguration(GetServerUrl());
            return (networking, new GameApiConfig { DeviceToken = SystemInfo.deviceUniqueIdentifier, NetworkingConfig = networking });
        }

        protected override void AddCustomDependenciesContainer(ContextBuilder contextBuilder)
        {
            // AsInterfaces also registers the session under each interface it implements, each
            // resolving to the session's own registration.
            contextBuilder.Register<ExampleSession>().AsInterfaces().AsScoped();
        }
    }

    public class ExampleSession : BaseProtocolSession
    {
    }

    public class PingResponse : IBaseResponse
    {
        public int Id { get; set; }

        public string Message { get; set; }
    }

    public class ExampleScenario : BaseScenario
    {
        private readonly IContext _context;

        public ExampleScenario(BaseConfiguration configuration, IContext context)
            : base(configuration, "example")
        {
            _context = context;
        }

        protected override IStep[] GetSteps()
        {
            return new[]
            {
                Step.Create("headers", context =>
                {
                    var headers = new Dictionary<string, string>();
                    _context.Resolve<ISessionPersistence>().GetRequestRequiredHeaderValues(
                        new HashSet<string> { "Accept-Language", "Authorization", "X" }, headers);
                    // Passes only when all three asked headers were filled; the logging test shows
                    // a header the session does not know is left out.
                    return Task.FromResult(headers.Count == 3 ? Response.Ok() : Response.Fail());
                }),
                Step.Create("response", context =>
                {
                    var serializer = _context.Resolve<IProtocolSerializer>();
                    byte[] bytes = serializer.Serialize(new PingResponse { Id = 1, Message = "pong" });
                    var container = new ResponseContainer<PingResponse>(serializer.Deserialize<PingResponse>(bytes));
                    // Match turns a held response into data (its Id) and an error into the message
                    // with its code. The step then only checks TryGetData and that the 1 put in
                    // came back.
                    Result<int, string> result = container.Match(
                        response => new Result<int, string>(response.Id),
                        (code, message) => new Result<int, string>(message, code));
                    return Task.FromResult(result.TryGetData(out int id) && id == 1 ? Response.Ok() : Response.Fail());
                })
            };
        }
    }
}
