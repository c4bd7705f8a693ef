/*
 * A random GUID is generated once per process and reused.
 */
using System;

namespace Sellerix.LoadTest.Base
{
    public class SystemInfo
    {

        public static string deviceUniqueIdentifier { get; } = Guid.NewGuid().ToString();

    }
}
