// Stand-in for the Composite Application Library (Prism 2): modules and the catalog that lists them.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public class ModuleCatalog
    {
        private readonly List<Type> _moduleTypes = new List<Type>();

        public IEnumerable<Type> ModuleTypes
        {
            get { return _moduleTypes; }
        }

        public ModuleCatalog AddModule(Type moduleType)
        {
            _moduleTypes.Add(moduleType);
            return this;
        }
    }
}
