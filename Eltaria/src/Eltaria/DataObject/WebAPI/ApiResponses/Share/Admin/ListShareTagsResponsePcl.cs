/*
 * Response carrying network share comment tags, with three constructors that only forward their
 * arguments to the matching base constructors.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post.Share;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Share.Admin
{
	public class ListShareTagsResponsePcl : ControllerResponsePcl
	{
		public ListShareTagsResponsePcl() : base()
		{
		}

		public ListShareTagsResponsePcl(bool s, string message) : base(s, message)
		{
		}

		public ListShareTagsResponsePcl(bool s) : base(s)
		{
		}

		/// <summary>
		/// Initialized to an empty list, so it is never null unless a caller assigns null.
		/// </summary>
		public List<NetworkShareCommentTagsSdo> NetworkShareCommentTags { get; set; } = new List<NetworkShareCommentTagsSdo>();
	}
}
