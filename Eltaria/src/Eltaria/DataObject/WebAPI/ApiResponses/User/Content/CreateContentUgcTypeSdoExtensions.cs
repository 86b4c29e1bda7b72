/*
 * Maps each UGC content type to a localization label key string through a switch, and throws
 * NotImplementedException for any value that has no case.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User.Content
{
	public static class CreateContentUgcTypeSdoExtensions
	{
		public static string GetLabelKey(this CreateContentUgcTypeSdo type)
		{
			switch(type)
			{
				case CreateContentUgcTypeSdo.LinkedinImported:
					return "MANAGECONTENT_QUICKFILTER_POSTTYPE_UGC_LINKEDIN_IMPORTED";
				case CreateContentUgcTypeSdo.Link:
					return "MANAGECONTENT_QUICKFILTER_POSTTYPE_UGCLINK";
				case CreateContentUgcTypeSdo.Photo:
					return "PANEL_USC_CREATECONTENT";
				case CreateContentUgcTypeSdo.Video:
					return "MANAGECONTENT_QUICKFILTER_POSTTYPE_VIDEO";
				case CreateContentUgcTypeSdo.Audio:
					return "MANAGECONTENT_QUICKFILTER_POSTTYPE_AUDIO";
				case CreateContentUgcTypeSdo.Idea:
					return "MANAGECONTENT_QUICKFILTER_POSTTYPE_UGCIDEA";
				case CreateContentUgcTypeSdo.Poll:
					return "MANAGECONTENT_QUICKFILTER_POSTTYPE_UGCPOLL";
				// Reached by any enum value not listed above, including integers cast to the enum.
				// Adding a member to CreateContentUgcTypeSdo needs a new case here, or this throws
				// for it.
				default:
					throw new NotImplementedException();
			}
		}
	}
}
