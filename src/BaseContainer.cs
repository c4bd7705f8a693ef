/*
 * Builds the dependency-injection context for a load test. A subclass supplies networking and API
 * settings through GetConfiguration and its own registrations through
 * AddCustomDependenciesContainer. CreateContainer registers the shared pieces first, then the
 * subclass's, then builds. SetConfigureation must be called before CreateContainer or
 * GetServerUrl, since both read the static configuration.
 */
using System;
using Sellerix.IOC;
using Sellerix.LoadTest.Base.Configuration;
using Sellerix.LoadTest.Base.Protocol;
using Sellerix.Protocol;
using Sellerix.Protocol.Http.Client.RequestRunner;
using Sellerix.Protocol.Http.Client.RequestRunner.Configuration;
using Sellerix.Protocol.Http.Client.RequestRunner.ListenerBuilder;

namespace Sellerix.LoadTest.Base
{
    public abstract class BaseContainer
    {
        /// <summary>
        /// Static, so one configuration is shared by every container instance and subclass in the
        /// process.
        /// </summary>
        private static BaseConfiguration _configuration = null;

        protected abstract (NetworkingConfiguration, GameApiConfig) GetConfiguration();
        protected abstract void AddCustomDependenciesContainer(ContextBuilder contextBuilder);

        public IContext CreateContainer()
        {
            var context = CreateBaseContainer();
            
            AddCustomDependenciesContainer(context);

            return context.Build();
        }

        public static void SetConfigureation(BaseConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Will return the ApplicationUrl from the configuration.
        /// </summary>
        /// <returns>ApplicationUrl</returns>
        protected string GetServerUrl()
        {
            // A URL made only of whitespace is rejected the same way as an empty one.
            if(string.IsNullOrWhiteSpace(_configuration.ApiUrl))
            {
                throw new Exception("The application url cannot be null or empty");
            }
            
            return _configuration.ApiUrl; 
        }

        private ContextBuilder CreateBaseContainer()
        {
            (NetworkingConfiguration networkingConfig, GameApiConfig apiConfig) = GetConfiguration();

            NetworkListener requestListener = new NetworkListenerBuilder(networkingConfig)
                .BuildListener();

            var build = new ContextBuilder();

            build.RegisterInstance(_configuration);
            build.Register<BinaryProtocolSerializer>().AsInterfaces().AsScoped();
            // Besides the type registration above, a separate serializer instance is installed
            // globally through Serializer.Init each time a container is built.
            Serializer.Init(new BinaryProtocolSerializer());
            build.RegisterInstance(requestListener);
            build.RegisterInstance(apiConfig);

            return build;
        }
    }
}
