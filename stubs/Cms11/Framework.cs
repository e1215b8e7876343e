// Stand-in for the CMS 11 host's start-up: the module attributes and interfaces, the engine that
// finds [InitializableModule] classes, orders them by [ModuleDependency], lets them configure the
// container and then initializes them, and the service locator over that container. Not the real
// product.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EPiServer.ServiceLocation;
using Microsoft.Extensions.DependencyInjection;

namespace EPiServer.Framework
{
    [AttributeUsage(AttributeTargets.Class)]
    public class InitializableModuleAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ModuleDependencyAttribute(params Type[] dependencies) : InitializableModuleAttribute
    {
        public Type[] Dependencies { get; } = dependencies;
    }
}

namespace EPiServer.Framework.Initialization
{
    public interface IInitializableModule
    {
        void Initialize(InitializationEngine context);
        void Uninitialize(InitializationEngine context);
    }

    public interface IConfigurableModule : IInitializableModule
    {
        void ConfigureContainer(ServiceConfigurationContext context);
    }

    /// <summary>Runs the modules found in the given assemblies, as the host does at start and stop.</summary>
    public class InitializationEngine(params Assembly[] assemblies)
    {
        private readonly List<IInitializableModule> _modules = new List<IInitializableModule>();

        public ServiceLocationHelper Locate { get; private set; }

        public void Initialize()
        {
            // Unlike the host, which scans the application's assemblies, this stub looks only at
            // the assemblies passed to the constructor plus its own.
            var types = assemblies.Prepend(typeof(InitializationEngine).Assembly).Distinct().SelectMany(assembly => assembly.GetTypes())
                .Where(type => typeof(IInitializableModule).IsAssignableFrom(type) && !type.IsAbstract && type.IsDefined(typeof(InitializableModuleAttribute), false))
                .ToList();
            var ordered = new List<Type>();
            void Visit(Type type)
            {
                if (ordered.Contains(type) || !types.Contains(type)) return;
                foreach (var dependency in type.GetCustomAttributes<ModuleDependencyAttribute>(false).SelectMany(attribute => attribute.Dependencies)) Visit(dependency);
                ordered.Add(type);
            }
            types.ForEach(Visit);
            _modules.AddRange(ordered.Select(type => (IInitializableModule)Activator.CreateInstance(type, true)));

            var services = new ServiceCollection();
            var context = new ServiceConfigurationContext(new ServiceConfigurationProvider(services));
            foreach (var module in _modules.OfType<IConfigurableModule>()) module.ConfigureContainer(context);
            ServiceLocator.SetLocator(new ServiceProviderLocator(services.BuildServiceProvider()));
            Locate = new ServiceLocationHelper(ServiceLocator.Current);
            foreach (var module in _modules) module.Initialize(this);
        }

        public void Uninitialize()
        {
            foreach (var module in Enumerable.Reverse(_modules)) module.Uninitialize(this);
            _modules.Clear();
        }
    }
}

namespace EPiServer.ServiceLocation
{
    public interface IServiceLocator
    {
        TService GetInstance<TService>();
    }

    public static class ServiceLocator
    {
        public static IServiceLocator Current { get; private set; }

        public static void SetLocator(IServiceLocator locator) => Current = locator;
    }

    internal class ServiceProviderLocator(IServiceProvider provider) : IServiceLocator
    {
        public TService GetInstance<TService>() => provider.GetRequiredService<TService>();
    }

    public class ServiceLocationHelper(IServiceLocator locator)
    {
        /// <summary>
        /// The host's helper makes the locator public as Advanced. This stub keeps it internal, so
        /// only code compiled into the same assembly can read it.
        /// </summary>
        internal IServiceLocator Locator { get; } = locator;
    }

    /// <summary>Resolves the service from the current locator each time it is read.</summary>
    public struct Injected<TService>
    {
        public TService Service => ServiceLocator.Current.GetInstance<TService>();
    }

    public interface IServiceConfigurationProvider
    {
        IServiceCollection Services { get; }
    }

    internal class ServiceConfigurationProvider(IServiceCollection services) : IServiceConfigurationProvider
    {
        public IServiceCollection Services { get; } = services;
    }

    public class ServiceConfigurationContext(IServiceConfigurationProvider services)
    {
        public IServiceConfigurationProvider Services { get; } = services;
    }

    public static class ServiceConfigurationProviderExtensions
    {
        public static IServiceConfigurationProvider AddSingleton<TService>(this IServiceConfigurationProvider provider, TService instance) where TService : class
        {
            provider.Services.AddSingleton(instance);
            return provider;
        }

        public static IServiceConfigurationProvider AddSingleton<TService>(this IServiceConfigurationProvider provider, Func<IServiceLocator, TService> factory) where TService : class
        {
            provider.Services.AddSingleton(services => factory(new ServiceProviderLocator(services)));
            return provider;
        }

        public static IServiceConfigurationProvider AddSingleton<TService, TImplementation>(this IServiceConfigurationProvider provider) where TService : class where TImplementation : class, TService
        {
            provider.Services.AddSingleton<TService, TImplementation>();
            return provider;
        }
    }
}
