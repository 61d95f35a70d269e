/*
 * Presents the shell and sends notification requests on to its view. ShowNotification uses the
 * view that ViewLoaded stored, so it works only after the view has loaded.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using FancyPDCDownload2009.Domain.Contracts;
using FancyPDCDownload2009.Views;

namespace FancyPDCDownload2009.Presenters
{
    public class ShellPresenter: MultiPresenter, IShellPresenter, IShowNotification
    {
        public override void ViewLoaded(object view, object context)
        {
            base.ViewLoaded(view, context);
            // Gives null when the view isn't a ShellView, and ShowNotification would then throw.
            View = view as ShellView;
        }

        protected ShellView View { get; set; }


        public void ShowNotification(string title, string message)
        {
            View.ShowNotification(title, message);
        }
    }
}
