/*
 * A marker contract that lets the downloads view model be resolved by interface.
 */
using Caliburn.PresentationFramework.ApplicationModel;
namespace FancyPDCDownload2009.Modules.Main.ViewModels
{
    public interface IDownloadsViewModel : IPresenter
    {
        
    }
}
