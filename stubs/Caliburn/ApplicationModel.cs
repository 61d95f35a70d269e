// Stand-in for Caliburn 1.x: presenters, binding a model to its view, and the window manager.
using System;
using System.ComponentModel;
using System.Windows;

namespace Caliburn.PresentationFramework.ApplicationModel
{
    public interface IPresenter
    {
        void ViewLoaded(object view, object context);
    }

    /// <summary>
    /// Here this type only raises property changes and has an empty ViewLoaded; Caliburn's
    /// Presenter also carries the initialize, activate, deactivate and shutdown lifecycle.
    /// </summary>
    public class Presenter : IPresenter, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void ViewLoaded(object view, object context)
        {
        }

        protected void RaisePropertyChangedEventImmediately(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Empty here; Caliburn's MultiPresenter manages a collection of child presenters and which one
    /// is current.
    /// </summary>
    public class MultiPresenter : Presenter
    {
    }

    public interface ISubordinate
    {
    }

    public interface IBinder
    {
        void Bind(object model, object view, object context);
    }

    /// <summary>
    /// Sets the view's DataContext to the model and tells the model each time the view loads.
    /// No view of this program relies on conventions, so enabling them only records the call.
    /// </summary>
    public class DefaultBinder : IBinder
    {
        public bool MessageConventionsEnabled { get; private set; }

        public bool BindingConventionsEnabled { get; private set; }

        public void EnableMessageConventions()
        {
            MessageConventionsEnabled = true;
        }

        public void EnableBindingConventions()
        {
            BindingConventionsEnabled = true;
        }

        public void Bind(object model, object view, object context)
        {
            var element = (FrameworkElement) view;
            element.DataContext = model;
            element.Loaded += (sender, e) => ((IPresenter) model).ViewLoaded(view, context);
        }
    }

    public interface IViewStrategy
    {
        object GetView(object model, object displayLocation, object context);
    }

    public interface IWindowManager
    {
        void Show(object rootModel, object context, Action<ISubordinate, Action> handleShutdownModel);
    }

    public class DefaultWindowManager : IWindowManager
    {
        private readonly IViewStrategy _viewStrategy;
        private readonly IBinder _binder;

        public DefaultWindowManager(IViewStrategy viewStrategy, IBinder binder)
        {
            _viewStrategy = viewStrategy;
            _binder = binder;
        }

        public void Show(object rootModel, object context, Action<ISubordinate, Action> handleShutdownModel)
        {
            var window = (Window) _viewStrategy.GetView(rootModel, null, context);
            _binder.Bind(rootModel, window, context);
            window.Show();
        }
    }
}
