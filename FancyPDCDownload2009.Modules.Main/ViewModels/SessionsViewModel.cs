/*
 * Lists the conference sessions and starts their downloads into a folder the user picks. The
 * constructor loads every session once from "PDC09Sessions.xml" through the scraper.
 * DownloadLocation starts out holding a prompt text, and that text also serves as the "no folder
 * chosen yet" marker. CanDownloadSession checks that marker, whether the target file already
 * exists and whether the downloader is busy with the session. DownloadSession starts the download
 * and then sends a notification.
 */
using System.IO;
using Caliburn.Core.Metadata;
using Caliburn.PresentationFramework.ApplicationModel;
using FancyPDCDownload2009.Domain;
using FancyPDCDownload2009.Domain.Contracts;
using Microsoft.Practices.Composite;

namespace FancyPDCDownload2009.Modules.Main.ViewModels
{
    [Singleton(typeof(ISessionsViewModel))]
    public class SessionsViewModel : Presenter, ISessionsViewModel
    {
        /// <summary>
        /// Shown to the user as the location text and compared against it in CanDownloadSession, so
        /// changing it changes both.
        /// </summary>
        private const string PleaseSelectADownloadLocationMessage = "Please select a download location.";
        private PdcSessions _sessions;
        private string _downloadLocation;

        public SessionsViewModel(ISessionScraper sessionScraper, ISessionDownloader sessionDownloader, IShowNotification showNotification)
        {
            SessionScraper = sessionScraper;
            SessionDownloader = sessionDownloader;
            ShowNotification = showNotification;

            Sessions = SessionScraper.GetAllSessions("PDC09Sessions.xml");

            DownloadLocation = PleaseSelectADownloadLocationMessage;
        }


        public ISessionDownloader SessionDownloader { get; set; }

        public IShowNotification ShowNotification { get; set; }

        private ISessionScraper SessionScraper { get; set; }

        public PdcSessions Sessions
        {
            get { return _sessions; }
            set
            {
                _sessions = value;
                RaisePropertyChangedEventImmediately("Sessions");
            }
        }

        public string DownloadLocation
        {
            get { return _downloadLocation; }
            set
            {
                _downloadLocation = value;
                RaisePropertyChangedEventImmediately("DownloadLocation");
            }
        }

        public bool CanDownloadSession(PdcSession pdcSession)
        {
            // The target path is built before the marker check, so it is computed even while
            // DownloadLocation still holds the prompt text.
            var targetFile = pdcSession.GetDownloadLocation(DownloadLocation);

            // Example: before a folder is chosen this returns false; after one is chosen, it still
            // returns false if the session's file is already there or the downloader reports it in
            // progress.
            return DownloadLocation != PleaseSelectADownloadLocationMessage && !File.Exists(targetFile) && !SessionDownloader.IsSessionDownloading(pdcSession);
        }

        public void DownloadSession(PdcSession pdcSession)
        {
            // This method does no checks of its own; it relies on the command's CanExecute having
            // passed.
            SessionDownloader.DownloadSession(pdcSession, DownloadLocation);
            ShowNotification.ShowNotification("Just letting you know...", string.Format("Starting download for: {0}", pdcSession.Description));
        }
    }
}
