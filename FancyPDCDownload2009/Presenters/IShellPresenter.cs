/*
 * Empty marker interface for the shell presenter; it declares no members.
 */
namespace FancyPDCDownload2009.Presenters
{
    public interface IShellPresenter
    {
    }
}
