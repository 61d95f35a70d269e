using System.Xml.Linq;
using FancyPDCDownload2009.Domain.Contracts;

namespace FancyPDCDownload2009.Domain.Services
{
    /// <summary>
    /// Reads the sessions from an XML file: one session element each, with the attributes
    /// description and media.
    /// </summary>
    public class SessionScraper : ISessionScraper
    {
        public PdcSessions GetAllSessions(string fileName)
        {
            var sessions = new PdcSessions();
            foreach (var element in XDocument.Load(fileName).Root.Elements("session"))
            {
                sessions.Add(new PdcSession
                {
                    Description = (string) element.Attribute("description"),
                    MediaAddress = (string) element.Attribute("media")
                });
            }
            return sessions;
        }
    }
}
