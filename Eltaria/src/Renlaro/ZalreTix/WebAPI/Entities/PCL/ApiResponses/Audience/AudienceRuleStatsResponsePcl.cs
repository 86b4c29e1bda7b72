/*
 * Returns one audience statistics object for an audience rule.
 */
using Eltaria.DataObject.Audience;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
	public class AudienceRuleStatsResponsePcl : ControllerResponsePcl
	{
		public AudienceRuleStatsResponsePcl() { }
		public AudienceStatsSdo AudienceInfos { get; set; }
	}
}
