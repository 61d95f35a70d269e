using System;
using System.IO;

namespace FancyPDCDownload2009.Domain
{
    public class PdcSession
    {
        public string Description { get; set; }

        public string MediaAddress { get; set; }

        /// <summary>
        /// The path in the folder where the media file is saved, named after the file in its address.
        /// </summary>
        public string GetDownloadLocation(string folder)
        {
            return Path.Combine(folder, Path.GetFileName(new Uri(MediaAddress).LocalPath));
        }
    }
}
