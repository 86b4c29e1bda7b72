/*
 * Response describing an existing social account: identity, display name, state flags, channel ids
 * and culture. SocialAccountRetrieveResponse derives from it and adds descriptive fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class SocialAccountExistingResponse : ControllerResponsePcl
	{
		public Nullable<Guid> Id { get; set; }

		public String DisplayName { get; set; }

		public Boolean IsActive { get; set; }

		public Boolean IsHiddenAccountEdit { get; set; }

		public List<Guid> ChannelIds { get; set; }

		public String Culture { get; set; }

		/// <summary>
		/// These nullable flags can hold null as a third state beside true and false, while
		/// IsActive and IsHiddenAccountEdit are plain booleans that default to false.
		/// </summary>
		public Nullable<Boolean> IsModerated { get; set; }

		public Nullable<Boolean> IsOfficial { get; set; }

		public Nullable<Boolean> IsShareEnabled { get; set; }

		public Nullable<Boolean> IsNewsletterEnabled { get; set; }

		public Nullable<Boolean> IsUserCardShareEnable { get; set; }
	}
}
