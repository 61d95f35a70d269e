/*
 * Code-behind that links the sessions view's routed commands to its view model. Model reads the
 * DataContext as ISessionsViewModel, so every handler depends on the binder having set that
 * context. The download handlers pass the command parameter to the model as a PdcSession. The
 * folder handler asks the user for a directory.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using FancyPDCDownload2009.Domain;
using FancyPDCDownload2009.Modules.Main.ViewModels;

namespace FancyPDCDownload2009.Modules.Main.Views
{
    /// <summary>
    /// Interaction logic for SessionsView.xaml
    /// </summary>
    public partial class SessionsView : System.Windows.Controls.UserControl
    {
        public ISessionsViewModel Model
        {
            // Gives null when the DataContext is unset or of another type.
            get { return DataContext as ISessionsViewModel; }
        }

        public SessionsView()
        {
            InitializeComponent();
        }

        private void DownloadSessionExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            Model.DownloadSession(e.Parameter as PdcSession);
        }

        private void OpenDownloadLocationDialogExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // The using block disposes the WinForms dialog once the choice has been read.
            using (var folderDialog = new FolderBrowserDialog())
            {
                var result = folderDialog.ShowDialog();

                switch (result)
                {
                    // Only OK or Yes update the location; cancelling keeps the previous value,
                    // which may still be the prompt text.
                    case System.Windows.Forms.DialogResult.OK:
                    case System.Windows.Forms.DialogResult.Yes:
                        Model.DownloadLocation = folderDialog.SelectedPath;
                        break;
                }
            }
        }

        private void DownloadSessionCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // WPF asks this again as input changes, so the button follows the folder choice and
            // the download state.
            e.CanExecute = Model.CanDownloadSession(e.Parameter as PdcSession);
        }


    }
}
