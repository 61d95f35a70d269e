/*
 * The sessions view depends on this surface to start downloads, pick a folder and gate the
 * download command.
 */
using Caliburn.PresentationFramework.ApplicationModel;
using FancyPDCDownload2009.Domain;

namespace FancyPDCDownload2009.Modules.Main.ViewModels
{
    public interface ISessionsViewModel
    {
        void DownloadSession(PdcSession pdcSession);

        string DownloadLocation { get; set; }

        bool CanDownloadSession(PdcSession pdcSession);
    }
}
