/*
 * Holds the data to send one mail: subject, recipient, sender, planned date and type as a raw int.
 * The bodies are named by blob names rather than held inline.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Communication
{
    public class SendingInfosSdo
    {
        public bool IsPreview { get; set; }
        public string Subject { get; set; }
        public string NotifiedEmail { get; set; }
        public string HtmlBodyBlobName { get; set; }
        public string TextBodyBlobName { get; set; }
        public Guid RecipientId { get; set; }
        public Guid CopId { get; set; }
        public DateTime PlannedSendDate { get; set; }
        public int CommunicationType { get; set; }
        public string SenderName { get; set; }
        public string SenderEmail { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add attachments without a null check.
        /// </summary>
        public List<SendMailAttachment> AttachmentList { get; set; } = new List<SendMailAttachment>();
    }
}
