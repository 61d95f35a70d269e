// Stand-in for Caliburn 1.x: its joining of the Composite Application Library's regions and modules.
using Caliburn.Core;
using Caliburn.Core.Metadata;
using Castle.MicroKernel.Registration;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;

namespace Caliburn.Prism
{
    public static class PrismExtensions
    {
        public static CoreConfiguration WithCompositeApplicationLibrary(this CoreConfiguration configuration)
        {
            configuration.Adapter.Container.Register(Component.For<IRegionManager>().ImplementedBy<RegionManager>());
            return configuration;
        }

        /// <summary>
        /// Registers each module's [Singleton] classes, then resolves the module and initializes it.
        /// </summary>
        public static CoreConfiguration WithModuleCatalog(this CoreConfiguration configuration, ModuleCatalog catalog)
        {
            var container = configuration.Adapter.Container;
            configuration.AddStep(() =>
            {
                foreach (var moduleType in catalog.ModuleTypes)
                {
                    foreach (var type in moduleType.Assembly.GetTypes())
                    {
                        foreach (SingletonAttribute singleton in type.GetCustomAttributes(typeof(SingletonAttribute), false))
                        {
                            container.Register(Component.For(singleton.Service).ImplementedBy(type).LifestyleSingleton());
                        }
                    }
                    container.Register(Component.For(moduleType));
                    ((IModule) container.Resolve(moduleType)).Initialize();
                }
            });
            return configuration;
        }
    }
}
