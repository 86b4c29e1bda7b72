/*
 * One comment under a post: id, text, author, creation date, delete and edited flags, the viewer's
 * own reaction, grouped reactions and attached media.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Post.Comment;

namespace Eltaria.DataObject.Post.Detail
{
	public class EltariaPostDetailCommentSdo
	{
		public Guid Id { get; set; }
		public DateTime CreationDate { get; set; }
		public string Text { get; set; }
		public Guid AuthorId { get; set; }
		public string AuthorName { get; set; }
		public string AuthorPicture { get; set; }
		public bool CanBeDeleted { get; set; }
		public PostAndCommentReactionTypeSdo? MyReaction { get; set; }
		public List<GroupedPostCommentReactionsSdo> Reactions { get; set; }
		public List<PostCommentMediaSdo> Medias { get; set; }
		public bool IsEdited { get; set; }
	}
}
