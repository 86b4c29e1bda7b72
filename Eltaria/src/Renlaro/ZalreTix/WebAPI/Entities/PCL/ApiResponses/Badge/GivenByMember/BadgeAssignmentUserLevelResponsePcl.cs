/*
 * Returns the user's badge level details together with their badge assignment limits.
 */
using Eltaria.DataObject.Badge.Assignments;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.GivenByMember
{
	public class BadgeAssignmentUserLevelResponsePcl : ControllerResponsePcl
	{
		public BadgeUserLevelInfosSdo BadgeUserLevelInfos { get; set; }
		public BadgeAssignmentUserLimitInfosSdo UserLimits { get; set; }
	}
}
