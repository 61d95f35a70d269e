/*
 * Shows the downloader's current downloads. The view model is registered as a singleton, so one
 * instance and one list serve every load. Each time the view loads, the list is refilled from the
 * downloader. That gives a snapshot taken at load time; later changes in the downloader are not
 * tracked here.
 */
using System.Collections.Generic;
using Caliburn.Core.Metadata;
using Caliburn.PresentationFramework.ApplicationModel;
using FancyPDCDownload2009.Domain;
using Microsoft.Practices.Composite;
using FancyPDCDownload2009.Domain.Contracts;
using System.Collections.ObjectModel;

namespace FancyPDCDownload2009.Modules.Main.ViewModels
{
    [Singleton(typeof(IDownloadsViewModel))]
    public class DownloadsViewModel : Presenter, IDownloadsViewModel
    {
        public IConcurrentDownloader Downloader { get; set; }

        private ObservableCollection<SessionDownload> _currentDownloads;

        public DownloadsViewModel(IConcurrentDownloader downloader)
        {
            Downloader = downloader;

            CurrentDownloads = new ObservableCollection<SessionDownload>();
        }

        public override void ViewLoaded(object view, object context)
        {
            // Clearing first keeps repeated loads from piling up duplicates; for example, three
            // existing downloads loaded twice still give three entries.
            CurrentDownloads.Clear();

            CurrentDownloads
                .AddRange(Downloader.GetAllDownloads());
        }

        public ObservableCollection<SessionDownload> CurrentDownloads
        {
            get { return _currentDownloads; }
            // The change event is raised on every assignment, even when the same collection is
            // assigned again.
            set
            {
                _currentDownloads = value;
                RaisePropertyChangedEventImmediately("CurrentDownloads");
            }
        }
    }
}
