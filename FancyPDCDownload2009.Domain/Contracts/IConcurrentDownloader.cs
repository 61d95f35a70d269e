/*
 * Contract for starting downloads and listing every download started so far.
 */
using System.Collections.Generic;

namespace FancyPDCDownload2009.Domain.Contracts
{
    public interface IConcurrentDownloader
    {
        void StartDownload(SessionDownload download);

        IEnumerable<SessionDownload> GetAllDownloads();
    }
}
