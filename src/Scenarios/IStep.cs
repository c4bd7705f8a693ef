/*
 * Contract for a named step; BaseScenario runs each Func under that name.
 */
using System;
using System.Threading.Tasks;
using NBomber.Contracts;

namespace Sellerix.LoadTest.Base.Scenarios
{
    public interface IStep
    {
        string Name { get; }

        Func<IScenarioContext, Task<Response<object>>> Func { get; }
    }
}
