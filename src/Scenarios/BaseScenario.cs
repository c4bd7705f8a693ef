/*
 * Base for NBomber scenarios. A subclass supplies the steps, and GetScenario wraps them in one
 * named scenario that has no warm-up and a ramping injection load built from the shared
 * configuration.
 */
using System;
using NBomber.Contracts;
using NBomber.CSharp;

namespace Sellerix.LoadTest.Base.Scenarios
{
    public abstract class BaseScenario
    {
        protected readonly BaseConfiguration Configuration;
        protected readonly string ScenarioName;

        protected BaseScenario(BaseConfiguration configuration, string scenarioName)
        {
            Configuration = configuration;
            ScenarioName = scenarioName;
        }

        protected abstract IStep[] GetSteps();

        public virtual ScenarioProps GetScenario()
        {
            return CreateScenario()
                .WithLoadSimulations(GetLoadSimulations)
                .WithoutWarmUp();
        }

        /// <summary>
        /// Seconds are converted with TimeSpan.FromSeconds; for example, ConcurrencyPerScenario 50,
        /// InjectInterval 1 and RunTime 60 give a rate of 50, a 1 s interval and a 60 s duration.
        /// </summary>
        protected virtual LoadSimulation GetLoadSimulations =>
            Simulation.RampingInject(
                Configuration.ConcurrencyPerScenario,
                TimeSpan.FromSeconds(Configuration.InjectInterval),
                TimeSpan.FromSeconds(Configuration.RunTime)
            );

        protected virtual ScenarioProps CreateScenario()
        {
            // GetSteps is called once, when the scenario is created, so every iteration reuses the
            // same step array.
            var steps = GetSteps();
            
            return Scenario.Create(ScenarioName, async context =>
            {
                // Steps run in array order, and each is awaited before the next starts.
                foreach (var step in steps)
                {
                    await NBomber.CSharp.Step.Run(step.Name, context, () => step.Func(context));
                }
                return Response.Ok();
            });
        }
    }
}
