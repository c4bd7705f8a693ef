// Stand-in for NBomber's Step.Run (NBomber is not served by any registry here).
using System;
using System.Threading.Tasks;
using NBomber.Contracts;

namespace NBomber.CSharp
{
    public static class Step
    {
        /// <summary>
        /// Runs the step and counts its result under its name; a step that throws counts as failed
        /// and gives a failed response.
        /// </summary>
        public static async Task<Response<T>> Run<T>(string name, IScenarioContext context, Func<Task<Response<T>>> run)
        {
            Response<T> response;
            try
            {
                response = await run();
            }
            catch (Exception)
            {
                response = new Response<T>(true);
            }

            ((ScenarioContext)context).Steps.Add(name, response.IsError);
            return response;
        }
    }
}
