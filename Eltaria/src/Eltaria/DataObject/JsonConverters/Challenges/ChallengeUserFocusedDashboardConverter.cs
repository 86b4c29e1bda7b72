/*
 * Chooses the concrete user-focused dashboard subtype from the JSON object's Type value during
 * Newtonsoft.Json deserialisation. Unlike the restrictions converter, it never returns null: any
 * type it cannot place becomes a plain base dashboard.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Challenges.UserFocusedDashboards;

namespace Eltaria.DataObject.JsonConverters.Challenges
{
    public class ChallengeUserFocusedDashboardConverter : JsonCreationConverter<ChallengeUserFocusedDashboardSdo>
    {
        /// <summary>
        /// Selects the dashboard subtype from "Type". None, a missing or an unknown type give a plain
        /// base dashboard, whose Type stays None.
        /// </summary>
        protected override ChallengeUserFocusedDashboardSdo Create(System.Type objectType, JObject jObject)
        {
            var dashboardType = jObject.Value<string>(nameof(ChallengeUserFocusedDashboardSdo.Type));
            // The TryParse result is ignored. On failure, type keeps the enum's default value, and
            // a numeric string that names no member parses to that undefined value. In both cases
            // the switch alone decides, and anything without a case falls to the default branch.
            System.Enum.TryParse(dashboardType, out ChallengeUserFocusedDashboardTypeSdo type);

            switch (type)
            {
                case ChallengeUserFocusedDashboardTypeSdo.User1st:
                    return new ChallengeUser1stDashboardSdo();
                case ChallengeUserFocusedDashboardTypeSdo.User2nd3rd:
                    return new ChallengeUser2nd3rdDashboardSdo();
                case ChallengeUserFocusedDashboardTypeSdo.User4th10th:
                    return new ChallengeUser4th10thDashboardSdo();
                case ChallengeUserFocusedDashboardTypeSdo.UserNth:
                    return new ChallengeUserNthDashboardSdo();
                case ChallengeUserFocusedDashboardTypeSdo.UserHasNoPoints:
                    return new ChallengeUserNoPointsDashboardSdo();
                case ChallengeUserFocusedDashboardTypeSdo.UserNotRegistered:
                    return new ChallengeUserNotRegisteredDashboardSdo();
                default:
                    return new ChallengeUserFocusedDashboardSdo();
            }
        }
    }
}
