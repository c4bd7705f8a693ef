/*
 * Carries a device token and networking settings; BaseContainer registers the instance that
 * GetConfiguration returns.
 */
using Sellerix.Protocol.Http.Client.RequestRunner.Configuration;

namespace Sellerix.LoadTest.Base.Configuration
{
    public class GameApiConfig
    {
        public string DeviceToken { get; set; }

        public NetworkingConfiguration NetworkingConfig { get; set; }
    }
}
