/*
 * Contract for showing the user a notice with a title and message.
 */
namespace FancyPDCDownload2009.Domain.Contracts
{
    public interface IShowNotification
    {
        void ShowNotification(string title, string message);
    }
}
