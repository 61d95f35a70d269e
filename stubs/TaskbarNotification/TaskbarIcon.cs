// Stand-in for Hardcodet's WPF tray icon: the tray icon and its balloon, handed on to H.NotifyIcon.Wpf.
using H.NotifyIcon.Core;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon
    {
        None = NotificationIcon.None
    }

    public class TaskbarIcon : H.NotifyIcon.TaskbarIcon
    {
        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            ShowNotification(title, message, (NotificationIcon) symbol);
        }
    }
}
