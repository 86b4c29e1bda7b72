/*
 * Carries one chunk of generated content for a user and company, with an integer Order, the
 * generated content id and a timestamp.
 */
using System;

namespace Eltaria.DataObject.Push.Payload.OpenAI
{
    public class ChunkedMessagePayloadSdo
    {
        #region Properties

        public string chunkedMessage { get; set; }
        public DateTime Date { get; set; }
        public Guid UserId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid GeneratedContentId { get; set; }
        public int Order { get; set; }

        #endregion
    }
}
