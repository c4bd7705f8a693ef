/*
 * Stores a step's name and delegate unchanged. The class is internal, so code outside the assembly
 * gets instances only through Step.Create.
 */
using System;
using System.Threading.Tasks;
using NBomber.Contracts;

namespace Sellerix.LoadTest.Base.Scenarios
{
    // Custom Step, because Step class is static
    internal class CStep : IStep
    {
        public string Name { get; }
        public Func<IScenarioContext, Task<Response<object>>> Func { get; }

        public CStep(string name, Func<IScenarioContext, Task<Response<object>>> func)
        {
            Name = name;
            Func = func;
        }
    }
}
