/*
 * Reports an import run by its process id and by counts of lines in each category. The code does
 * not require the category counts to add up to InputLines.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.WhitelistedUsers
{
    public class UploadWhitelistedUserImportResponse : ControllerResponsePcl
    {
        public Guid ProcessId { get; set; }

        public int InputLines { get; set; }

        public int ValidLines { get; set; }

        public int InvalidLines { get; set; }

        public int IdenticalLines { get; set; }

        public int InvalidDomainLines { get; set; }

        public int ProcessedLines { get; set; }
    }
}
