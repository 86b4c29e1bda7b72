/*
 * Input for creating a channel content editor. IsValid checks only that a group id is set, and
 * ToSdo merges this request with ids from the caller into a ChannelContentEditorSdo.
 */
using Eltaria.DataObject.Channel.User;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.ContentEditor
{
	public class CreateContentEditorRequest
	{
		public Guid UserId { get; set; }
		public IEnumerable<PostDisplayTypeSdo> AllowedDisplayTypes { get; set; }
		public Guid GrpId { get; set; }
		public ChannelContentEditorActionSdo Action { get; set; }

		/// <summary>
		/// Guid.Empty, which is also the value when the request omits GrpId, counts as no group.
		/// </summary>
		public bool IsGroupValid()
			=> GrpId != Guid.Empty;

		public bool IsValid()
			=> IsGroupValid();

		/// <summary>
		/// A null cceId becomes Guid.Empty. ToList throws ArgumentNullException if
		/// AllowedDisplayTypes is null.
		/// </summary>
		public ChannelContentEditorSdo ToSdo(Guid? cceId, Guid chaId, Guid usrId)
		{
			return new ChannelContentEditorSdo
			{
				CceId = cceId ?? Guid.Empty,
				ChaId = chaId,
				UsrId = usrId,
				PostDisplayTypes = AllowedDisplayTypes.ToList(),
				GrpId = GrpId,
				Action = Action
			};
		}
	}
}
