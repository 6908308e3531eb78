// Small working replacement for the Zenject container: only the members this project calls. A binding
// builds one instance through the bound class's constructor, each parameter resolved from the bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        public DiContainer Container { get; set; }

        public abstract void InstallBindings();
    }

    public class DiContainer
    {
        private readonly Dictionary<Type, Binding> _bindings = new Dictionary<Type, Binding>();

        public Binding Bind<T>() => _bindings[typeof(T)] = new Binding { Container = this, Type = typeof(T) };

        public void BindInstance<T>(T p_instance) => Bind<T>().Instance = p_instance;

        internal object Resolve(Type p_type) => _bindings[p_type].NonLazy();
    }

    public class Binding
    {
        internal DiContainer Container;
        internal Type Type;
        internal object Instance;

        public Binding To<T>()
        {
            Type = typeof(T);
            return this;
        }

        public Binding AsSingle() => this;

        public object NonLazy() => Instance ??= Build();

        private object Build()
        {
            var constructor = Type.GetConstructors().Single();
            return constructor.Invoke(constructor.GetParameters().Select(p => Container.Resolve(p.ParameterType)).ToArray());
        }
    }
}
