/*
 * Empty marker interface for the shell view; it declares no members.
 */
namespace FancyPDCDownload2009.Views
{
    public interface IShellView
    {
    }
}
