// Stand-in for Prism: the container registration and resolution the app calls, on Unity's UnityContainer.
using System;
using System.Collections.Generic;
using Prism.Navigation;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public interface IContainerRegistry
    {
        void RegisterSingleton<T>();
        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;
        void RegisterSingleton(Type from, Type to);
        void RegisterForNavigation<TView>() where TView : Page;
    }

    public interface IContainerProvider
    {
        T Resolve<T>();
    }
}

namespace Prism.Unity
{
    using Prism.Ioc;

    /// <summary>
    /// Registers into a UnityContainer, keeps the pages registered for navigation by their type name,
    /// and resolves pages and view models with constructor injection, handing each the navigation
    /// service of its own page.
    /// </summary>
    internal class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();

        public void RegisterSingleton<T>() => RegisterSingleton(typeof(T), typeof(T));

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => RegisterSingleton(typeof(TFrom), typeof(TTo));

        public void RegisterSingleton(Type from, Type to) => _container.RegisterType(from, to, null, new ContainerControlledLifetimeManager());

        public void RegisterForNavigation<TView>() where TView : Page => _pages[typeof(TView).Name] = typeof(TView);

        public T Resolve<T>() => _container.Resolve<T>();

        internal object Resolve(Type type, INavigationService navigationService) =>
            _container.Resolve(type, new DependencyOverride(typeof(INavigationService), navigationService));

        internal Type GetPageType(string name) =>
            _pages.TryGetValue(name, out var type) ? type : throw new ArgumentException($"No page registered for navigation as '{name}'");
    }
}
