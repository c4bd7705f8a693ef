// Stand-in for the maker's Sellerix.IOC package, which no registry here serves; the container is
// Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace Sellerix.IOC
{
    public interface IContext
    {
        T Resolve<T>();
    }

    public sealed class ContextBuilder
    {
        private readonly ServiceCollection _services = new ServiceCollection();
        private readonly List<Registration> _registrations = new List<Registration>();

        /// <summary>
        /// Registers this one instance as T, null included.
        /// </summary>
        public void RegisterInstance<T>(T instance)
        {
            _services.AddSingleton(typeof(T), _ => instance);
        }

        /// <summary>
        /// Registers T as itself, one new instance a resolve unless the registration says otherwise.
        /// </summary>
        public Registration Register<T>() where T : class
        {
            var registration = new Registration(typeof(T));
            _registrations.Add(registration);
            return registration;
        }

        public IContext Build()
        {
            foreach (Registration registration in _registrations)
            {
                registration.AddTo(_services);
            }
            return new Context(_services.BuildServiceProvider());
        }
    }

    public sealed class Registration
    {
        private readonly Type _type;
        private bool _asInterfaces;
        private ServiceLifetime _lifetime = ServiceLifetime.Transient;

        internal Registration(Type type)
        {
            _type = type;
        }

        /// <summary>
        /// Also registers the type under each interface it implements, resolving to the same instance.
        /// </summary>
        public Registration AsInterfaces()
        {
            _asInterfaces = true;
            return this;
        }

        /// <summary>
        /// One instance a scope.
        /// </summary>
        public Registration AsScoped()
        {
            _lifetime = ServiceLifetime.Scoped;
            return this;
        }

        internal void AddTo(IServiceCollection services)
        {
            services.Add(new ServiceDescriptor(_type, _type, _lifetime));
            if (!_asInterfaces)
            {
                return;
            }
            foreach (Type service in _type.GetInterfaces())
            {
                services.Add(new ServiceDescriptor(service, provider => provider.GetRequiredService(_type), _lifetime));
            }
        }
    }

    internal sealed class Context : IContext
    {
        private readonly IServiceProvider _provider;

        internal Context(IServiceProvider provider)
        {
            _provider = provider;
        }

        public T Resolve<T>()
        {
            return (T)_provider.GetRequiredService(typeof(T));
        }
    }
}
