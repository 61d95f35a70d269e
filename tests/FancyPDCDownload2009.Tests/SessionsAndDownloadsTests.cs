/*
 * Runs the session and download view models on the real domain services against a local
 * HttpListener. The listener holds back each reply until a test sets _answer, so a download can be
 * seen while it is still Running. xUnit builds a fresh instance for each test. The constructor
 * picks a free port, writes a two-session XML list and a downloads folder into a random temp
 * folder, and makes that folder the working folder. Dispose releases the server, restores the
 * working folder and deletes the temp files. WaitUntilEnded polls the one download for up to about
 * ten seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using FancyPDCDownload2009.Domain;
using FancyPDCDownload2009.Domain.Contracts;
using FancyPDCDownload2009.Domain.Services;
using FancyPDCDownload2009.Modules.Main.ViewModels;
using Xunit;

namespace FancyPDCDownload2009.Tests
{
    /// <summary>
    /// The view models on the real services, joined in Windsor as App joins them, reading a session
    /// list from a temporary working folder. The tests of one class run one at a time.
    /// </summary>
    public class SessionsAndDownloadsTests : IDisposable
    {
        private static readonly byte[] Media = { 1, 2, 3, 4, 5 };
        /// <summary>
        /// Saved so that Dispose can put the working folder back.
        /// </summary>
        private readonly string _previousFolder = Environment.CurrentDirectory;
        /// <summary>
        /// A new random folder under temp for each test instance; Dispose deletes it with
        /// everything in it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _downloadFolder;
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// This starts unset, so the server holds every reply until a test sets it; once set, it
        /// stays set for all later requests.
        /// </summary>
        private readonly ManualResetEvent _answer = new ManualResetEvent(false);
        private readonly List<string> _notices = new List<string>();
        private readonly SessionsViewModel _sessions;
        private readonly DownloadsViewModel _downloads;

        public SessionsAndDownloadsTests()
        {
            // Port 0 makes the system choose a free port, and the probe is stopped so that
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var server = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint) probe.LocalEndpoint).Port);
            probe.Stop();
            _listener.Prefixes.Add(server);
            _listener.Start();
            // Only one request is accepted at a time; Answer queues the next accept before it
            // serves the current one.
            _listener.BeginGetContext(Answer, null);

            _downloadFolder = Directory.CreateDirectory(Path.Combine(_folder, "downloads")).FullName;
            // Both media addresses point at this server: FT11.wmv is served, and CL01.wmv gets a
            // 404.
            File.WriteAllText(Path.Combine(_folder, "PDC09Sessions.xml"), string.Format(
                "<sessions><session description='FT11 - Future' media='{0}FT11.wmv' /><session description='CL01 - Azure' media='{0}CL01.wmv' /></sessions>",
                server));
            // This is set before the view models are resolved below, and ListsTheSessionsOfTheFile
            // expects the list from this folder without any further call.
            Environment.CurrentDirectory = _folder;

            var container = new WindsorContainer();
            // Windsor's default lifestyle is singleton, so the downloader behind the sessions view
            // model is the same one whose list the downloads view model shows.
            container.Register(
                Component.For<IShowNotification>().Instance(new RecordingNotification(_notices)),
                Component.For<ISessionScraper>().ImplementedBy<SessionScraper>(),
                Component.For<ISessionDownloader>().ImplementedBy<SessionDownloader>(),
                Component.For<IConcurrentDownloader>().ImplementedBy<ConcurrentDownloader>(),
                Component.For<ISessionsViewModel>().ImplementedBy<SessionsViewModel>(),
                Component.For<IDownloadsViewModel>().ImplementedBy<DownloadsViewModel>());
            _sessions = (SessionsViewModel) container.Resolve<ISessionsViewModel>();
            _downloads = (DownloadsViewModel) container.Resolve<IDownloadsViewModel>();
        }

        [Fact]
        public void ListsTheSessionsOfTheFile()
        {
            Assert.Equal(new[] { "FT11 - Future", "CL01 - Azure" }, _sessions.Sessions.Select(s => s.Description));
        }

        [Fact]
        public void DownloadNeedsAChosenFolderThatLacksTheFile()
        {
            var session = _sessions.Sessions[0];
            Assert.False(_sessions.CanDownloadSession(session));

            _sessions.DownloadLocation = _downloadFolder;
            Assert.True(_sessions.CanDownloadSession(session));

            // An empty file named after the session's media, FT11.wmv from its address, is enough
            // to block the download.
            File.WriteAllText(Path.Combine(_downloadFolder, "FT11.wmv"), "");
            Assert.False(_sessions.CanDownloadSession(session));
        }

        [Fact]
        public void DownloadsTheSessionInTheBackgroundAndListsIt()
        {
            var session = _sessions.Sessions[0];
            _sessions.DownloadLocation = _downloadFolder;
            _sessions.DownloadSession(session);

            // This holds because _answer is still unset, so the server keeps the reply back and
            // the state stays Running.
            Assert.True(_sessions.SessionDownloader.IsSessionDownloading(session));
            Assert.False(_sessions.CanDownloadSession(session));
            // There is no view in the test, so both arguments are null; CurrentDownloads is read
            // only after this call.
            _downloads.ViewLoaded(null, null);
            Assert.Equal("FT11 - Future (Running)", _downloads.CurrentDownloads.Single().ToString());

            // Releases the held reply, so the server writes the five bytes and the download ends
            // Done.
            _answer.Set();
            WaitUntilEnded();
            Assert.Equal(Media, File.ReadAllBytes(Path.Combine(_downloadFolder, "FT11.wmv")));
            // Exactly one notice is recorded, for the one download that was started.
            Assert.Equal(new[] { "Starting download for: FT11 - Future" }, _notices);
            _downloads.ViewLoaded(null, null);
            Assert.Equal("FT11 - Future (Done)", _downloads.CurrentDownloads.Single().ToString());
        }

        [Fact]
        public void ASessionWhoseAddressIsNotFoundEndsFailed()
        {
            var session = _sessions.Sessions[1];
            _sessions.DownloadLocation = _downloadFolder;
            // Set before the download starts, so the 404 comes back at once; WebClient reports it
            // as an error, which ConcurrentDownloader turns into Failed.
            _answer.Set();
            _sessions.DownloadSession(session);

            Assert.Equal(DownloadState.Failed, WaitUntilEnded().State);
            // False because the state is Failed, and only Running counts as downloading.
            Assert.False(_sessions.SessionDownloader.IsSessionDownloading(session));
        }

        public void Dispose()
        {
            // Released first so that a reply still waiting in Answer can finish before the
            // listener closes.
            _answer.Set();
            _listener.Close();
            Environment.CurrentDirectory = _previousFolder;
            Directory.Delete(_folder, true);
        }

        private SessionDownload WaitUntilEnded()
        {
            // Single throws unless exactly one download was started, which holds because each test
            // instance has its own container and downloader.
            var download = _downloads.Downloader.GetAllDownloads().Single();
            // Up to 100 checks 100 ms apart, about ten seconds in all; a download still Running is
            // returned anyway, so the caller's assertion reports the timeout.
            for (var i = 0; i < 100 && download.State == DownloadState.Running; i++)
            {
                Thread.Sleep(100);
            }
            return download;
        }

        /// <summary>
        /// Serves FT11.wmv and answers 404 to anything else, once the test lets it.
        /// </summary>
        private void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
            }
            catch (Exception)
            {
                return; // the listener was closed
            }
            // The next accept is queued before waiting, so a held reply does not stop later
            // requests from being taken.
            _listener.BeginGetContext(Answer, null);
            _answer.WaitOne();
            if (context.Request.Url.AbsolutePath == "/FT11.wmv")
            {
                // These are the five Media bytes that the background download test compares with
                // the saved file.
                context.Response.OutputStream.Write(Media, 0, Media.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }

        /// <summary>
        /// Keeps each message, in order, in the test's list and drops the title.
        /// </summary>
        private class RecordingNotification : IShowNotification
        {
            private readonly List<string> _notices;

            public RecordingNotification(List<string> notices)
            {
                _notices = notices;
            }

            public void ShowNotification(string title, string message)
            {
                _notices.Add(message);
            }
        }
    }
}
