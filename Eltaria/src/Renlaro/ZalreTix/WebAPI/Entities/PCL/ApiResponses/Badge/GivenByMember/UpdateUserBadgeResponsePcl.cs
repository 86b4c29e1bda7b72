/*
 * The only constructor takes assignment limit details, so every instance is built with Success set
 * to true and those limits stored.
 */
using Eltaria.DataObject.Badge.Assignments;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.GivenByMember
{
	public class UpdateUserBadgeResponsePcl : ControllerResponsePcl
	{
		public UpdateUserBadgeResponsePcl(BadgeAssignmentLimitInfosSdo badgeAssignmentLimitInfos)
		{
			Success = true;
			BadgeAssignmentLimitInfos = badgeAssignmentLimitInfos;
		}


        public BadgeAssignmentLimitInfosSdo BadgeAssignmentLimitInfos { get; set; }
    }
}
