// Stand-in for Prism.Ioc of the Prism library, which the registry does not serve: the container
// interface that the view models receive, and a small container that implements it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Ioc
{
    public interface IContainerExtension
    {
        /// <summary>Resolves <typeparamref name="T"/> to this one instance.</summary>
        void RegisterInstance<T>(T instance);

        /// <summary>Resolves <typeparamref name="TFrom"/> to one instance of <typeparamref name="TTo"/>, created on first use.</summary>
        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

        /// <summary>Registers a view under its class name, so that a region can navigate to it.</summary>
        void RegisterForNavigation<TView>();

        /// <summary>The registered instance of a type, or a new object created through its public constructor.</summary>
        object Resolve(Type type);

        /// <summary>A new object of the type registered under <paramref name="name"/> for <paramref name="type"/>.</summary>
        object Resolve(Type type, string name);
    }

    public static class ContainerExtensions
    {
        public static void RegisterSingleton<T>(this IContainerExtension container) => container.RegisterSingleton<T, T>();

        public static T Resolve<T>(this IContainerExtension container) => (T)container.Resolve(typeof(T));
    }

    /// <summary>Creates each class through its public constructor, resolving each parameter in turn.</summary>
    public class Container : IContainerExtension
    {
        private readonly Dictionary<Type, Func<object>> registrations = new Dictionary<Type, Func<object>>();

        private readonly Dictionary<(Type, string), Type> namedTypes = new Dictionary<(Type, string), Type>();

        public Container()
        {
            RegisterInstance<IContainerExtension>(this);
        }

        public void RegisterInstance<T>(T instance) => registrations[typeof(T)] = () => instance;

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom
        {
            object instance = null;
            registrations[typeof(TFrom)] = () => instance ??= Create(typeof(TTo));
        }

        public void RegisterForNavigation<TView>() => namedTypes[(typeof(object), typeof(TView).Name)] = typeof(TView);

        public object Resolve(Type type) => registrations.TryGetValue(type, out var resolve) ? resolve() : Create(type);

        public object Resolve(Type type, string name) => Create(namedTypes[(type, name)]);

        private object Create(Type type)
        {
            var constructor = type.GetConstructors().First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
