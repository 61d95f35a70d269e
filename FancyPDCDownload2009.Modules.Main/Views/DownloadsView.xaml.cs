using System.Windows.Controls;

namespace FancyPDCDownload2009.Modules.Main.Views
{
    /// <summary>
    /// Interaction logic for DownloadsView.xaml
    /// </summary>
    public partial class DownloadsView : UserControl
    {
        /// <summary>
        /// Shows CurrentDownloads from its DataContext; it has no logic of its own.
        /// </summary>
        public DownloadsView()
        {
            InitializeComponent();
        }
    }
}
