// Stand-in for NBomber's Scenario and Simulation builders (NBomber is not served by any registry here).
using System;
using System.Threading.Tasks;
using NBomber.Contracts;

namespace NBomber.CSharp
{
    public static class Scenario
    {
        public static ScenarioProps Create(string name, Func<IScenarioContext, Task<Response<object>>> run)
        {
            return new ScenarioProps(name, run);
        }

        public static ScenarioProps WithLoadSimulations(this ScenarioProps scenario, params LoadSimulation[] simulations)
        {
            scenario.LoadSimulations = simulations;
            return scenario;
        }

        /// <summary>
        /// Records that the scenario runs with no warm-up phase; the runner prints the choice.
        /// </summary>
        public static ScenarioProps WithoutWarmUp(this ScenarioProps scenario)
        {
            scenario.WarmUp = false;
            return scenario;
        }
    }

    public static class Simulation
    {
        public static LoadSimulation RampingInject(int rate, TimeSpan interval, TimeSpan during)
        {
            return new LoadSimulation(rate, interval, during);
        }
    }
}
