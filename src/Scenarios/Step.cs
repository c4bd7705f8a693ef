/*
 * Factory that returns the internal CStep as IStep; the delegate is stored, not invoked.
 */
using System;
using System.Threading.Tasks;
using NBomber.Contracts;

namespace Sellerix.LoadTest.Base.Scenarios
{
    public static class Step
    {
        public static IStep Create(string name, Func<IScenarioContext, Task<Response<object>>> func)
        {
            return new CStep(name, func);
        }
    }
}
