/*
 * Starts each download on its own WebClient and records it in a locked list, which GetAllDownloads
 * hands out as a snapshot. A download is listed as Running from the moment it is added until the
 * completion handler sets Done or Failed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using FancyPDCDownload2009.Domain.Contracts;

namespace FancyPDCDownload2009.Domain.Services
{
    /// <summary>
    /// Downloads each file in the background, several at once, and keeps every download it started.
    /// </summary>
    public class ConcurrentDownloader : IConcurrentDownloader
    {
        private readonly List<SessionDownload> _downloads = new List<SessionDownload>();

        public void StartDownload(SessionDownload download)
        {
            lock (_downloads)
            {
                _downloads.Add(download);
            }

            var client = new WebClient();
            client.DownloadFileCompleted += (sender, e) =>
            {
                // An error and a cancellation both end as Failed; only a clean finish gives Done.
                download.State = e.Error == null && !e.Cancelled ? DownloadState.Done : DownloadState.Failed;
                client.Dispose();
            };
            client.DownloadFileAsync(new Uri(download.Session.MediaAddress), download.TargetFile);
        }

        public IEnumerable<SessionDownload> GetAllDownloads()
        {
            lock (_downloads)
            {
                // The array is a copy, so callers can enumerate it while other threads add
                // downloads.
                return _downloads.ToArray();
            }
        }
    }
}
