/*
 * Carries the list of share comment tags per network to set at company level.
 */
using Eltaria.DataObject.Post.Share;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Share
{
    public class UpdateCompanyShareTagsRequestPcl
	{
		public List<NetworkShareCommentTagsSdo> NetworkShareTags { get; set; }
	}
}
