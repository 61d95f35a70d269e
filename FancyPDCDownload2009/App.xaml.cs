/*
 * Starts the WPF application by building a Windsor container, registering the shell presenter and
 * download services, and then starting Caliburn with Prism module support for MainModule. The
 * constructor does all of this setup. During start, CreateShell resolves the shell presenter, has
 * the window manager show it, and hands back the window. Once startup finishes, the binder's
 * message and binding conventions are switched on.
 */
using System;
using System.Windows;
using Castle.Core.Logging;
using Castle.Facilities.Logging;
using Castle.Windsor;
using Caliburn.Castle;
using Caliburn.Core;
using Caliburn.Prism;
using Caliburn.PresentationFramework;
using Caliburn.PresentationFramework.ApplicationModel;
using Caliburn.PresentationFramework.Views;
using Castle.MicroKernel.Registration;
using Microsoft.Practices.Composite;
using Microsoft.Practices.Composite.Modularity;
using CommonServiceLocator;
using FancyPDCDownload2009.Domain.Services;
using FancyPDCDownload2009.Domain.Contracts;
using FancyPDCDownload2009.Presenters;
using FancyPDCDownload2009.Modules.Main;

namespace FancyPDCDownload2009
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            var container = new WindsorContainer();
            var windsorAdapter = new WindsorAdapter(container);

            container.AddFacility<LoggingFacility>(f => f.LogUsing<TraceLoggerFactory>());

            // ShellPresenter is one component exposed under two services, so a request for
            // IShowNotification resolves to the same presenter that owns the shell view.
            container.Register(
                    Component.For<ShellPresenter, IShowNotification>().ImplementedBy<ShellPresenter>(),
                    Component.For<ISessionScraper>().ImplementedBy<SessionScraper>(),
                    Component.For<ISessionDownloader>().ImplementedBy<SessionDownloader>(),
                    Component.For<IConcurrentDownloader>().ImplementedBy<ConcurrentDownloader>()
            );

            windsorAdapter
                .ConfigureCore()
                .AfterStart( ()  => {
                    // The cast is needed because the convention switches are called on
                    // DefaultBinder rather than IBinder; any other IBinder implementation would
                    // throw InvalidCastException here.
                    var binder = (DefaultBinder) ServiceLocator.Current.GetInstance<IBinder>();
                    binder.EnableMessageConventions();
                    binder.EnableBindingConventions();
                })
                .WithPresentationFramework(CreateShell)
                .WithCompositeApplicationLibrary()
                .WithModuleCatalog(new ModuleCatalog().AddModule(typeof(MainModule)))
                .Start();
        }

        private DependencyObject CreateShell()
        {
            var shellPresenter = ServiceLocator.Current.GetInstance<ShellPresenter>();
            ServiceLocator.Current.GetInstance<IWindowManager>().Show(shellPresenter, null, ExecuteShutdownModel);
            // Showing the presenter creates the shell window first, and WPF makes the first window
            // created the MainWindow, so this returns that shell.
            return MainWindow;
        }

        static void ExecuteShutdownModel(ISubordinate subordinate, Action completed)
        {
            // Completing at once, without looking at the subordinate, lets the shell close with no
            // confirmation step.
            completed();
        }

        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }
    }
}
