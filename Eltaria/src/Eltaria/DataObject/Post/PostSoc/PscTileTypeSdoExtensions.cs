/*
 * Derives project states, notification translation keys and tile-kind checks from tile types.
 */
using Eltaria.DataObject.SupportMyCause;
using System;
using Eltaria.DataObject.Extensions;

namespace Eltaria.DataObject.Post.PostSoc
{
    public static class PscTileTypeSdoExtensions
    {
        public static SmcProjectStateSdo? GetSmcState(this PscTileTypeSdo sdo)
        {
            // Types whose names don't start with Smc have no project state. SmcWinner maps to
            // ended and both submit variants map to submit. Any other Smc type is parsed from its
            // name with the prefix removed.
            if (!sdo.ToString().StartsWith("Smc")) return null;

            if (sdo == PscTileTypeSdo.SmcWinner)
                return SmcProjectStateSdo.ended;

            if (sdo == PscTileTypeSdo.SmcSubmit || sdo == PscTileTypeSdo.SmcSubmitReward)
                return SmcProjectStateSdo.submit;

            return sdo.ToString().Replace("Smc", "").ToEnumSafe<SmcProjectStateSdo>(true);
        }

        public static string GetNotifTradKey(this PscTileTypeSdo type)
        {
            // The key comes from the upper-cased enum name; for example, PollTile gives
            // SMC_NOTIF_PROJECT_POLLTILE.
            return "SMC_NOTIF_PROJECT_" + type.ToString().ToUpperInvariant();
        }

        public static bool IsPollTile(this PscTileTypeSdo type)
        {
            return type == PscTileTypeSdo.PollTile;
        }
        public static bool IsSurveyTile(this PscTileTypeSdo type)
        {
            return type == PscTileTypeSdo.SmcSubmit;
        }
    }
}
