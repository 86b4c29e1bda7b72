/*
 * Typed view of a LinkedIn call result over the base dictionaries. The request side, oldest item
 * date as ticks and MaxCount, sits in CallParams. The outcome, items retrieved, new and removed
 * counts, HTTP status and error text, sits in ResultInfos. Counters read as 0 when absent. Storing
 * only ticks drops DateTimeKind, so a date comes back with Kind Unspecified.
 */
using System;

namespace Eltaria.DataObject.Social.Api
{
    public class LinkedInApiCallResultSdo : SocialNetworkApiCallResultSdo
    {
        public DateTime? OldestItemDate
        {
            get
            {
                // Parses the stored ticks string back into a date, and a non-numeric entry makes
                // long.Parse throw.
                return GetDateNull(CallParams, "OldestItemDateTicks");
            }
            set
            {
                // Assigning null keeps whatever date was stored earlier.
                if (value == null)
                    return;
                Set(CallParams, "OldestItemDateTicks", value.Value.Ticks.ToString());
            }
        }

        public int MaxCount
        {
            get
            {
                return GetInt(CallParams, "MaxCount");
            }
            set
            {
                Set(CallParams, "MaxCount", value.ToString());
            }
        }

        public int NbItemsRetrieved
        {
            get
            {
                return GetInt(ResultInfos, "NbItemsRetrieved", 0);
            }
            set
            {
                Set(ResultInfos, "NbItemsRetrieved", value.ToString());
            }
        }

        public int NbNewItems
        {
            get
            {
                return GetInt(ResultInfos, "NbNewItems", 0);
            }
            set
            {
                Set(ResultInfos, "NbNewItems", value.ToString());
            }
        }

        public int NbRemovedItems
        {
            get
            {
                return GetInt(ResultInfos, "NbRemovedItems", 0);
            }
            set
            {
                Set(ResultInfos, "NbRemovedItems", value.ToString());
            }
        }

        public int HttpStatusCode
        {
            get
            {
                // An unset status reads as -42, not the 0 used by the counters around it.
                return GetInt(ResultInfos, "HttpStatusCode", -42);
            }
            set
            {
                Set(ResultInfos, "HttpStatusCode", value.ToString());
            }
        }

        public string ErrorMessage
        {
            get
            {
                return GetString(ResultInfos, "ErrorMessage", "");
            }
            set
            {
                Set(ResultInfos, "ErrorMessage", value);
            }
        }
    }
}
