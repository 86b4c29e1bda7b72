/*
 * Exposes typed Facebook call details on top of the string dictionaries of
 * SocialNetworkApiCallResultSdo. OldestItemDate and MaxCount live in CallParams, while the
 * retrieved count and the error text live in ResultInfos. Each property converts on every access,
 * so the dictionaries are the only storage.
 */
using System;

namespace Eltaria.DataObject.Social.Api
{
    public class FacebookApiCallResultSdo : SocialNetworkApiCallResultSdo
    {
        public DateTime? OldestItemDate
        {
            get
            {
                return GetDateNull(CallParams, "OldestItemDateTicks");
            }
            set
            {
                // A null assignment returns early and leaves any date already stored in CallParams
                // in place.
                if (value == null)
                    return;
                Set(CallParams, "OldestItemDateTicks", value.Value.Ticks.ToString());
            }
        }

        public int MaxCount
        {
            get
            {
                // An unset MaxCount reads as -1, the GetInt default, while NbItemsRetrieved below
                // reads as 0.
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
