/*
 * Declares two routed commands, owned by the SessionsView type, for starting a session download
 * and picking the download folder.
 */
using System.Windows.Input;
using FancyPDCDownload2009.Modules.Main.Views;

namespace FancyPDCDownload2009.Modules.Main.Commands
{
    public static class SessionsViewCommands
    {
        public static readonly RoutedCommand DownloadSession = new RoutedCommand("DownloadSession", typeof(SessionsView));

        public static readonly RoutedCommand OpenDownloadLocationDialog = new RoutedCommand("OpenDownloadLocationDialog", typeof(SessionsView));
    }
}
