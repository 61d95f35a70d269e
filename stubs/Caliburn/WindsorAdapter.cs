// Stand-in for Caliburn 1.x: the service locator over a Windsor container.
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Windsor;
using CommonServiceLocator;

namespace Caliburn.Castle
{
    public class WindsorAdapter : ServiceLocatorImplBase
    {
        public WindsorAdapter(IWindsorContainer container)
        {
            Container = container;
        }

        public IWindsorContainer Container { get; private set; }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return key == null ? Container.Resolve(serviceType) : Container.Resolve(key, serviceType);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return Container.ResolveAll(serviceType).Cast<object>();
        }
    }
}
