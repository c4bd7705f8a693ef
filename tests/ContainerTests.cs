/*
 * Checks that a BaseContainer subclass's CreateContainer resolves the stored configuration, the
 * serializer, a listener over the subclass's networking settings, the API config and the
 * subclass's own registration, and that it refuses a blank API URL. Both tests store their
 * configuration statically right before creating a container, since creation reads it.
 */
using System;
using Sellerix.IOC;
using Sellerix.LoadTest.Base.Configuration;
using Sellerix.LoadTest.Base.Protocol;
using Sellerix.Protocol;
using Sellerix.Protocol.Http.Client.RequestRunner;
using Sellerix.Protocol.Http.Client.RequestRunner.Configuration;
using Sellerix.Protocol.Types.Interfaces;
using Xunit;

namespace Sellerix.LoadTest.Base.Tests
{
    public class ContainerTests
    {
        private class Marker
        {
        }

        private class Container : BaseContainer
        {
            /// <summary>
            /// Kept as fields so the assertions can compare by reference with what the context
            /// resolves.
            /// </summary>
            public readonly GameApiConfig ApiConfig = new GameApiConfig { DeviceToken = "device" };
            public readonly Marker Custom = new Marker();

            protected override (NetworkingConfiguration, GameApiConfig) GetConfiguration()
            {
                ApiConfig.NetworkingConfig = new NetworkingConfiguration(GetServerUrl());
                return (ApiConfig.NetworkingConfig, ApiConfig);
            }

            protected override void AddCustomDependenciesContainer(ContextBuilder contextBuilder)
            {
                // RegisterInstance makes every resolve of Marker return this one object, which
                // Assert.Same relies on.
                contextBuilder.RegisterInstance(Custom);
            }
        }

        [Fact]
        public void CreateContainerResolvesTheBaseAndCustomRegistrations()
        {
            var configuration = new BaseConfiguration { ApiUrl = "http://127.0.0.1:8080" };
            BaseContainer.SetConfigureation(configuration);
            var container = new Container();

            IContext context = container.CreateContainer();

            Assert.Same(configuration, context.Resolve<BaseConfiguration>());
            Assert.IsType<BinaryProtocolSerializer>(context.Resolve<IProtocolSerializer>());
            // Creating the container also sets the process-wide Serializer.Current, not only the
            // registration.
            Assert.IsType<BinaryProtocolSerializer>(Serializer.Current);
            var listener = context.Resolve<NetworkListener>();
            Assert.Same(container.ApiConfig.NetworkingConfig, listener.Configuration);
            Assert.Equal("http://127.0.0.1:8080", listener.Configuration.ServerUrl);
            Assert.Same(container.ApiConfig, context.Resolve<GameApiConfig>());
            Assert.Same(container.Custom, context.Resolve<Marker>());
        }

        [Fact]
        public void CreateContainerRejectsAnEmptyApiUrl()
        {
            BaseContainer.SetConfigureation(new BaseConfiguration { ApiUrl = " " });

            // Assert.Throws needs exactly the type Exception, not a subclass; a URL of one space
            // counts as empty here.
            var error = Assert.Throws<Exception>(() => new Container().CreateContainer());
            Assert.Equal("The application url cannot be null or empty", error.Message);
        }
    }
}
