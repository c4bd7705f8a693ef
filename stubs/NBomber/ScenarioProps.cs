// Stand-in for NBomber's ScenarioProps (NBomber is not served by any registry here).
using System;
using System.Threading.Tasks;

namespace NBomber.Contracts
{
    /// <summary>
    /// A named scenario function with the load simulations that run it.
    /// </summary>
    public sealed class ScenarioProps
    {
        public string Name { get; }

        internal Func<IScenarioContext, Task<Response<object>>> Run { get; }

        internal LoadSimulation[] LoadSimulations { get; set; } = Array.Empty<LoadSimulation>();

        internal bool WarmUp { get; set; } = true;

        internal ScenarioProps(string name, Func<IScenarioContext, Task<Response<object>>> run)
        {
            Name = name;
            Run = run;
        }
    }
}
