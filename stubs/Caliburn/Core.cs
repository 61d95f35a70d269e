// Stand-in for Caliburn 1.x: the configuration that starts the framework's steps in order.
using System;
using System.Collections.Generic;
using Caliburn.Castle;
using Castle.MicroKernel.Registration;
using CommonServiceLocator;

namespace Caliburn.Core
{
    public static class CoreExtensions
    {
        public static CoreConfiguration ConfigureCore(this WindsorAdapter adapter)
        {
            return new CoreConfiguration(adapter);
        }
    }

    public class CoreConfiguration
    {
        private readonly List<Action> _steps = new List<Action>();
        private readonly List<Action> _afterStart = new List<Action>();

        public CoreConfiguration(WindsorAdapter adapter)
        {
            Adapter = adapter;
        }

        public WindsorAdapter Adapter { get; private set; }

        public CoreConfiguration AfterStart(Action action)
        {
            _afterStart.Add(action);
            return this;
        }

        internal void AddStep(Action step)
        {
            _steps.Add(step);
        }

        /// <summary>
        /// Makes the adapter the service locator, then runs the steps in the order they were
        /// added, and the AfterStart actions last.
        /// </summary>
        public void Start()
        {
            ServiceLocator.SetLocatorProvider(() => Adapter);
            Adapter.Container.Register(Component.For<IServiceLocator>().Instance(Adapter));
            _steps.ForEach(step => step());
            _afterStart.ForEach(action => action());
        }
    }
}

namespace Caliburn.Core.Metadata
{
    /// <summary>
    /// Registers the class as a singleton under the service when its module's assembly is loaded.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SingletonAttribute : Attribute
    {
        public SingletonAttribute(Type service)
        {
            Service = service;
        }

        public Type Service { get; private set; }
    }
}
