/*
 * Contract for downloading a session into a folder and checking its progress.
 */
namespace FancyPDCDownload2009.Domain.Contracts
{
    public interface ISessionDownloader
    {
        void DownloadSession(PdcSession session, string folder);

        bool IsSessionDownloading(PdcSession session);
    }
}
