/*
 * Builds a SessionDownload aimed at the session's file name inside the folder, hands it to the
 * concurrent downloader, and looks through that downloader's list to see whether a session is
 * still Running.
 */
using System.Linq;
using FancyPDCDownload2009.Domain.Contracts;

namespace FancyPDCDownload2009.Domain.Services
{
    public class SessionDownloader : ISessionDownloader
    {
        public SessionDownloader(IConcurrentDownloader downloader)
        {
            Downloader = downloader;
        }

        public IConcurrentDownloader Downloader { get; set; }

        public void DownloadSession(PdcSession session, string folder)
        {
            Downloader.StartDownload(new SessionDownload(session, session.GetDownloadLocation(folder)));
        }

        public bool IsSessionDownloading(PdcSession session)
        {
            // Sessions are compared by reference, so only this same PdcSession object matches, and
            // a Done or Failed download gives false.
            return Downloader.GetAllDownloads().Any(d => d.Session == session && d.State == DownloadState.Running);
        }
    }
}
