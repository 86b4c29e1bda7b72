/*
 * Builds audio file view models from audio file SDOs and hands the same post id to every one. The
 * list form runs its input through Safe and materializes it eagerly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Post.PostSoc;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Audio;

namespace Eltaria.Mobile.Core.Extensions;

public static class AudioFileExtensions
{
	public static IEnumerable<AudioFileViewModel> ToViewModels(this IEnumerable<AudioFileSdo> files, Guid postId)
        => files.Safe().Select(a => a.ToViewModel(postId)).ToList();

    public static AudioFileViewModel ToViewModel(this AudioFileSdo file, Guid postId)
        => new (file, postId);
}
