/*
 * Converts two media source types, related media SDOs and extended internal post media, into
 * MediaFileViewModel through its constructor overloads. The list forms run ToList, so view models
 * are built once, at call time, not on every enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Eltaria.Mobile.Core.Extensions;

public static class AttachedMediaFileSdoExtensions
{
	/// <summary>
	/// Unlike the mappers that call Safe, a null sequence here makes Select throw
	/// ArgumentNullException.
	/// </summary>
	public static IEnumerable<MediaFileViewModel> ToViewModels(this IEnumerable<RelatedMediaSdo> medias) 
		=> medias.Select(m => m.ToViewModel()).ToList();

	public static MediaFileViewModel ToViewModel(this RelatedMediaSdo media) 
		=> new(media);

    public static IEnumerable<MediaFileViewModel> ToViewModels(this IEnumerable<InternalContentPostMediaExtended> medias)
        => medias.Select(m => m.ToViewModel()).ToList();

    public static MediaFileViewModel ToViewModel(this InternalContentPostMediaExtended media)
        => new(media);
}
