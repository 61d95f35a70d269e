/*
 * Shell window that shows each notification as a balloon tip, without an icon, on the pdc taskbar
 * element declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Hardcodet.Wpf.TaskbarNotification;
using FancyPDCDownload2009.Domain.Contracts;

namespace FancyPDCDownload2009.Views
{
    public partial class ShellView : Window, IShellView, IShowNotification
    {
        public ShellView()
        {
            this.InitializeComponent();
        }

        public void ShowNotification(string title, string message)
        {
            pdc.ShowBalloonTip(title, message, BalloonIcon.None);
        }
    }
}
