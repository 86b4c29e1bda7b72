/*
 * Typed view of an Instagram call result. MaxCount is kept as text in CallParams, and
 * NbItemsRetrieved and ErrorMessage in ResultInfos, each parsed or formatted through the base
 * helpers on every access.
 */
namespace Eltaria.DataObject.Social.Api
{
    public class InstagramApiCallResultSdo : SocialNetworkApiCallResultSdo
    {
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

        public string ErrorMessage
        {
            get
            {
                // A missing message reads as an empty string, but a null that was explicitly
                // stored comes back as null.
                return GetString(ResultInfos, "ErrorMessage", "");
            }
            set
            {
                Set(ResultInfos, "ErrorMessage", value);
            }
        }
    }
}
