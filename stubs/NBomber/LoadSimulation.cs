// Stand-in for NBomber's LoadSimulation (NBomber is not served by any registry here).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NBomber.Contracts
{
    /// <summary>
    /// Ramping injection: copies of the scenario are started every interval for the whole duration,
    /// their number growing linearly up to the rate.
    /// </summary>
    public sealed class LoadSimulation
    {
        private readonly int _rate;
        private readonly TimeSpan _interval;
        private readonly TimeSpan _during;

        internal LoadSimulation(int rate, TimeSpan interval, TimeSpan during)
        {
            _rate = rate;
            _interval = interval;
            _during = during;
        }

        /// <summary>
        /// With n = max(1, during / interval) ticks, tick k (1..n) starts ceil(rate * k / n) copies,
        /// then waits one interval; returns once every copy has finished.
        /// </summary>
        internal async Task Inject(Func<Task> copy)
        {
            int ticks = _interval > TimeSpan.Zero ? Math.Max(1, (int)(_during / _interval)) : 1;
            var copies = new List<Task>();

            for (int tick = 1; tick <= ticks; tick++)
            {
                int count = (_rate * tick + ticks - 1) / ticks;
                for (int i = 0; i < count; i++)
                {
                    copies.Add(Task.Run(copy));
                }
                await Task.Delay(_interval);
            }

            await Task.WhenAll(copies);
        }
    }
}
