/*
 * A list of sessions, adding nothing to List<PdcSession>.
 */
using System.Collections.Generic;

namespace FancyPDCDownload2009.Domain
{
    public class PdcSessions : List<PdcSession>
    {
    }
}
