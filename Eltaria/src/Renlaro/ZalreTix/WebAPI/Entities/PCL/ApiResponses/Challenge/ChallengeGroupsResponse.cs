/*
 * A single flag telling whether the challenge groups can be modified safely.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
	public class ChallengeGroupsResponse : ControllerResponsePcl
	{
		public bool CanModifyGroupSafely { get; set; }
	}
}
