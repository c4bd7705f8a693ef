// Stand-in for NBomber's IScenarioContext (NBomber is not served by any registry here).
using NBomber.CSharp;

namespace NBomber.Contracts
{
    /// <summary>
    /// Handed to one run of a scenario's function and to each of its steps.
    /// </summary>
    public interface IScenarioContext
    {
    }

    /// <summary>
    /// The context of one scenario copy; its steps are counted into the scenario's step counts.
    /// </summary>
    internal sealed class ScenarioContext : IScenarioContext
    {
        internal Counts Steps { get; }

        internal ScenarioContext(Counts steps)
        {
            Steps = steps;
        }
    }
}
