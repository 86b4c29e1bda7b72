/*
 * One consent change: a share configuration's ScsId and its new consent state.
 */
using System;

namespace Eltaria.DataObject.ShareCMS.Responses
{
    public class ShareCmsSaveConsentsRequestItemSdo
    {
        public ShareCmsSaveConsentsRequestItemSdo()
        {

        }

        public Guid ScsId { get; set; }
        public bool IsConsentDone { get; set; }

    }
}
