/*
 * Describes a mail attachment by a file name and a blob path.
 */
namespace Eltaria.DataObject.Communication
{
    public class SendMailAttachment
    {
        public string FileName { get; set; }
        public string BlobPath { get; set; }
    }
}
