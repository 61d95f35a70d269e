/*
 * Contract for reading the list of sessions from a named file.
 */
namespace FancyPDCDownload2009.Domain.Contracts
{
    public interface ISessionScraper
    {
        PdcSessions GetAllSessions(string fileName);
    }
}
