/*
 * Plain data holder reporting new Width and Height for a media Id, with initiator and company ids.
 */
namespace Eltaria.DataObject.Push.Payload
{
    public class MediaDimensionsChangedPayloadSdo
    {
        public System.Guid Id { get; set; }
        public System.Guid InitiatorId { get; set; }
        public System.Guid CompanyId { get; set; }
        /// <summary>
        /// Width and Height are plain ints; no positivity check is made here.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
