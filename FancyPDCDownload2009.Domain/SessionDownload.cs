/*
 * Holds one download: its session, its target file and its state, shown as the description with
 * the state in brackets.
 */
namespace FancyPDCDownload2009.Domain
{
    public enum DownloadState
    {
        /// <summary>
        /// This is the first value, so every new SessionDownload starts as Running until its state
        /// is set.
        /// </summary>
        Running,
        Done,
        Failed
    }

    public class SessionDownload
    {
        public SessionDownload(PdcSession session, string targetFile)
        {
            Session = session;
            TargetFile = targetFile;
        }

        public PdcSession Session { get; private set; }

        public string TargetFile { get; private set; }

        public DownloadState State { get; set; }

        public override string ToString()
        {
            return string.Format("{0} ({1})", Session.Description, State);
        }
    }
}
