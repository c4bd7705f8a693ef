/*
 * Runs a two-step scenario through NBomberRunner and checks that each injected copy ran both steps
 * in order, then checks the scenario and step counts.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using NBomber.Contracts;
using NBomber.CSharp;
using Sellerix.LoadTest.Base.Scenarios;
using Xunit;
using Step = Sellerix.LoadTest.Base.Scenarios.Step;

namespace Sellerix.LoadTest.Base.Tests
{
    [Collection("Console")]
    public class ScenarioTests
    {
        private class TwoStepScenario : BaseScenario
        {
            /// <summary>
            /// Concurrent, because the copies run at the same time on pool threads.
            /// </summary>
            public readonly ConcurrentQueue<(IScenarioContext Context, string Step)> Ran = new();

            public TwoStepScenario(BaseConfiguration configuration) : base(configuration, "two-steps")
            {
            }

            protected override IStep[] GetSteps()
            {
                return new[]
                {
                    Step.Create("first", context => Record(context, "first", Response.Ok())),
                    Step.Create("second", context => Record(context, "second", Response.Fail()))
                };
            }

            private Task<Response<object>> Record(IScenarioContext context, string step, Response<object> response)
            {
                Ran.Enqueue((context, step));
                return Task.FromResult(response);
            }
        }

        [Fact]
        public void RunsEveryStepInOrderForEachInjectedCopyAndCountsTheFailingStep()
        {
            // Two ticks of one second: ceil(3 * 1 / 2) = 2 copies, then 3.
            var scenario = new TwoStepScenario(new BaseConfiguration { InjectInterval = 1, RunTime = 2, ConcurrencyPerScenario = 3 });

            ScenarioStats stats = NBomberRunner.RegisterScenarios(scenario.GetScenario()).Run().Single();

            // The runner gives each copy a new context, so grouping by context yields one group
            // per copy, each holding its steps in the order they ran.
            var runs = scenario.Ran.GroupBy(r => r.Context).Select(g => string.Join(",", g.Select(r => r.Step))).ToList();
            Assert.Equal(Enumerable.Repeat("first,second", 5), runs);
            // The scenario runs all count as ok, while the second step's five failures show only
            // in its step count.
            Assert.Equal(("two-steps", 5, 0), (stats.Name, stats.Ok, stats.Failed));
            // StepStats is a record, so equality compares values; steps appear in the order their
            // names were first counted.
            Assert.Equal(new[] { new StepStats("first", 5, 0), new StepStats("second", 0, 5) }, stats.Steps);
        }
    }
}
