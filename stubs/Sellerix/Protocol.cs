// Stand-ins for the maker's Sellerix.Protocol packages, which no registry here serves: the
// serializer contract, the response and session interfaces, and the request runner's configuration
// and listener.
using System;
using System.Collections.Generic;
using Sellerix.Protocol.Http.Client.RequestRunner.Configuration;
using Sellerix.Protocol.Types.Interfaces;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Types.Interfaces
{
    public interface IProtocolSerializer
    {
        string ToString<T>(T t) where T : IBaseDTO;

        byte[] Serialize<T>(T t) where T : IBaseDTO;

        byte[] Serialize(object obj, Type type);

        T Deserialize<T>(byte[] bytes) where T : IBaseDTO;

        object Deserialize(byte[] bytes, Type type);
    }
}

namespace Sellerix.Protocol
{
    /// <summary>
    /// Holds the process-wide serializer.
    /// </summary>
    public static class Serializer
    {
        public static IProtocolSerializer Current { get; private set; }

        public static void Init(IProtocolSerializer serializer)
        {
            Current = serializer;
        }
    }
}

namespace Sellerix.Protocol.RequestAndResponse
{
    public interface IBaseResponse : IBaseDTO
    {
    }
}

namespace Sellerix.Protocol.Http.Interfaces
{
    /// <summary>
    /// Fills the values of the headers that a request requires.
    /// </summary>
    public interface ISessionPersistence
    {
        void GetRequestRequiredHeaderValues(HashSet<string> requestRequiredHeaders, Dictionary<string, string> headerValues);
    }
}

namespace Sellerix.Protocol.Http.Client.RequestRunner.Configuration
{
    public class NetworkingConfiguration
    {
        public string ServerUrl { get; }

        public NetworkingConfiguration(string serverUrl)
        {
            ServerUrl = serverUrl;
        }
    }
}

namespace Sellerix.Protocol.Http.Client.RequestRunner.ListenerBuilder
{
    public class NetworkListenerBuilder
    {
        private readonly NetworkingConfiguration _configuration;

        public NetworkListenerBuilder(NetworkingConfiguration configuration)
        {
            _configuration = configuration;
        }

        public NetworkListener BuildListener()
        {
            return new NetworkListener(_configuration);
        }
    }
}

namespace Sellerix.Protocol.Http.Client.RequestRunner
{
    /// <summary>
    /// Holds the configuration it was built from.
    /// </summary>
    public class NetworkListener
    {
        public NetworkingConfiguration Configuration { get; }

        internal NetworkListener(NetworkingConfiguration configuration)
        {
            Configuration = configuration;
        }
    }
}
