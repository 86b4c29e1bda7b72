/*
 * Base type for the user-focused dashboard payloads. Its Type tag starts as None, and because the
 * setter is protected, only subclass constructors can change it.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.Challenges;

namespace Eltaria.DataObject.Challenges.UserFocusedDashboards
{
    [JsonConverter(typeof(ChallengeUserFocusedDashboardConverter))]
    public class ChallengeUserFocusedDashboardSdo
    {
        public ChallengeUserFocusedDashboardSdo()
        {
            Type = ChallengeUserFocusedDashboardTypeSdo.None;
        }

        public ChallengeUserFocusedDashboardTypeSdo Type { get; protected set; }
    }
}
