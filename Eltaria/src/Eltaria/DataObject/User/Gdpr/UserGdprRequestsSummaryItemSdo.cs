/*
 * Date, status and refusal reason of one past GDPR request.
 */
using System;

namespace Eltaria.DataObject.User.Gdpr
{
    public class UserGdprRequestsSummaryItemSdo
    {
        public DateTime CreationDate { get; set; }

        public GdprRequestStatusSdo Status { get; set; }

        public string RefusalReason { get; set; }
    }
}
