// Stand-in for Caliburn 1.x: the presentation framework's services, and the default view strategy.
using System;
using System.Windows;
using Caliburn.Core;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Views;
using Castle.MicroKernel.Registration;

namespace Caliburn.PresentationFramework
{
    public static class PresentationFrameworkExtensions
    {
        public static CoreConfiguration WithPresentationFramework(this CoreConfiguration configuration, Func<DependencyObject> createShell)
        {
            configuration.Adapter.Container.Register(
                Component.For<IBinder>().ImplementedBy<DefaultBinder>(),
                Component.For<IViewStrategy>().ImplementedBy<DefaultViewStrategy>(),
                Component.For<IWindowManager>().ImplementedBy<DefaultWindowManager>());
            configuration.AddStep(() => createShell());
            return configuration;
        }
    }
}

namespace Caliburn.PresentationFramework.Views
{
    /// <summary>
    /// The view is the type in the model's assembly named like the model, with ViewModel or
    /// Presenter changed to View, made with its default constructor.
    /// </summary>
    public class DefaultViewStrategy : IViewStrategy
    {
        public object GetView(object model, object displayLocation, object context)
        {
            var modelType = model.GetType();
            var viewName = modelType.FullName.Replace("ViewModel", "View").Replace("Presenter", "View");
            return Activator.CreateInstance(modelType.Assembly.GetType(viewName, true));
        }
    }
}
