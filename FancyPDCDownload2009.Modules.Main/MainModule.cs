/*
 * Sets up the main module: it builds the sessions and downloads screens and places them in the
 * shell's regions. Initialize resolves each view model from the service locator and asks the view
 * strategy for a matching view. It then binds the model to that view and registers the view under
 * a named region. Both screens follow the same resolve, build, bind and register order.
 */
using CommonServiceLocator;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Regions;
using Caliburn.PresentationFramework.ApplicationModel;
using FancyPDCDownload2009.Modules.Main.ViewModels;

namespace FancyPDCDownload2009.Modules.Main
{
    public class MainModule : IModule  
    {
        public IServiceLocator ServiceLocator
        {
            get; set;
        }

        public IRegionManager RegionManager { get; set; }
        public IBinder Binder { get; set; }
        public IViewStrategy ViewStrategy { get; set; }

        public MainModule(IServiceLocator serviceLocator, IRegionManager regionManager, IBinder binder, IViewStrategy viewStrategy)
        {
            ServiceLocator = serviceLocator;
            RegionManager = regionManager;
            Binder = binder;
            ViewStrategy = viewStrategy;
        }

        public void Initialize()
        {
            var sessionsViewModel = ServiceLocator.GetInstance<ISessionsViewModel>();
            // The cast yields null when the strategy returns something other than a UserControl,
            // and that null is then bound and registered.
            var sessionsView = ViewStrategy.GetView(sessionsViewModel, null, null) as System.Windows.Controls.UserControl;
            Binder.Bind(sessionsViewModel, sessionsView, null);

            var downloadsViewModel = ServiceLocator.GetInstance<IDownloadsViewModel>();
            var downloadsView = ViewStrategy.GetView(downloadsViewModel, null, null) as System.Windows.Controls.UserControl;
            Binder.Bind(downloadsViewModel, downloadsView, null);
            // The lambda hands back the one view already built and bound, so the region shows that
            // same instance and not a fresh, unbound one.
            RegionManager.RegisterViewWithRegion("SessionsRegion", () => sessionsView);
            RegionManager.RegisterViewWithRegion("DownloadsRegion", () => downloadsView);
        }
    }
}
