/*
 * Replaces the post display types allowed for an existing content editor.
 */
using Eltaria.DataObject.Post;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel.ContentEditor
{
	public class UpdateContentEditorRequest
	{
		public IEnumerable<PostDisplayTypeSdo> AllowedDisplayTypes { get; set; }
	}
}
