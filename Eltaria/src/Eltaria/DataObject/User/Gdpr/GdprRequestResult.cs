/*
 * Carries the outcome of a GDPR request. The message-only constructor reports failure, while the
 * constructor that takes a deletion mode reports success and records that mode.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.User.Gdpr
{
	public class GdprRequestResult : ControllerResponsePcl
	{
		public PrivacyDeletionModeSdo CopDeletionMode { get; set; }

		public GdprRequestResult() : base() { }

		public GdprRequestResult(string message) : base(false, message) { }

		public GdprRequestResult(PrivacyDeletionModeSdo copDeletionMode, string message) : base(true, message)
		{
			CopDeletionMode = copDeletionMode;
		}
	}
}
