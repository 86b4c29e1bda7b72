/*
 * Extends ControllerResponsePcl with an IsOk flag and a NbMembers count, both set after
 * construction.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.LinkedIn
{
	public class CheckLinkedInTargetAudienceResponsePcl : ControllerResponsePcl
	{

		/// <summary>
		/// Both constructors pass their arguments straight to the matching base constructor.
		/// </summary>
		public CheckLinkedInTargetAudienceResponsePcl(bool s) : base(s) { }

		public CheckLinkedInTargetAudienceResponsePcl(bool s, string m) : base(s, m) { }

		public bool IsOk { get; set; }

		public long NbMembers { get; set; }

	}
}
