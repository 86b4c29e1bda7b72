/*
 * Carries a post or comment reaction type with optional action context.
 */
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Comments
{
	public class AddReactionRequest
	{
		public Eltaria.DataObject.Post.PostAndCommentReactionTypeSdo ReactionType { get; set; }
		public ActionContextSdo? Context { get; set; }
	}
}
