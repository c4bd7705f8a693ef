// Stand-in for NBomber's runner (NBomber is not served by any registry here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NBomber.Contracts;

namespace NBomber.CSharp
{
    public sealed record StepStats(string Name, int Ok, int Failed);

    public sealed record ScenarioStats(string Name, int Ok, int Failed, IReadOnlyList<StepStats> Steps);

    /// <summary>
    /// Runs the registered scenarios one after another through their load simulations.
    /// </summary>
    public sealed class NBomberRunner
    {
        private readonly ScenarioProps[] _scenarios;

        private NBomberRunner(ScenarioProps[] scenarios)
        {
            _scenarios = scenarios;
        }

        public static NBomberRunner RegisterScenarios(params ScenarioProps[] scenarios)
        {
            return new NBomberRunner(scenarios);
        }

        /// <summary>
        /// Prints a line for each scenario and each of its steps with the ok and failed counts,
        /// and returns those counts.
        /// </summary>
        public IReadOnlyList<ScenarioStats> Run()
        {
            var results = new List<ScenarioStats>();
            foreach (ScenarioProps scenario in _scenarios)
            {
                int[] runs = new int[2];
                var steps = new Counts();
                foreach (LoadSimulation simulation in scenario.LoadSimulations)
                {
                    Task.Run(() => simulation.Inject(async () =>
                    {
                        bool failed;
                        try
                        {
                            failed = (await scenario.Run(new ScenarioContext(steps))).IsError;
                        }
                        catch (Exception)
                        {
                            failed = true;
                        }
                        Interlocked.Increment(ref runs[failed ? 1 : 0]);
                    })).GetAwaiter().GetResult();
                }

                var stats = new ScenarioStats(scenario.Name, runs[0], runs[1], steps.ToStats());
                string warmUp = scenario.WarmUp ? "" : " (without warm-up)";
                Console.WriteLine($"scenario '{stats.Name}'{warmUp}: ok {stats.Ok}, failed {stats.Failed}");
                foreach (StepStats step in stats.Steps)
                {
                    Console.WriteLine($"  step '{step.Name}': ok {step.Ok}, failed {step.Failed}");
                }
                results.Add(stats);
            }
            return results;
        }
    }

    /// <summary>
    /// Ok and failed counts by step name, in the order the names first came.
    /// </summary>
    internal sealed class Counts
    {
        private readonly OrderedDictionary<string, int[]> _counts = new OrderedDictionary<string, int[]>();

        internal void Add(string name, bool failed)
        {
            lock (_counts)
            {
                if (!_counts.TryGetValue(name, out int[] count))
                {
                    _counts.Add(name, count = new int[2]);
                }
                count[failed ? 1 : 0]++;
            }
        }

        internal IReadOnlyList<StepStats> ToStats()
        {
            lock (_counts)
            {
                return _counts.Select(c => new StepStats(c.Key, c.Value[0], c.Value[1])).ToList();
            }
        }
    }
}
