using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class EltariaPostDetailBlockExtensions
    {
        /// <summary>
        /// A null sequence gives an empty list, and a block read as null (a type without a class,
        /// such as AudioHeader) is skipped. ToList builds each view model once, not on every
        /// enumeration.
        /// </summary>
        public static IEnumerable<PostDetailBlockViewModel> ToViewModels(this IEnumerable<EltariaPostDetailBlockSdo> blocks) => blocks
            .Safe()
            .Where(b => b != null)
            .Select(b => b.ToViewModel())
            .ToList();

        public static PostDetailBlockViewModel ToViewModel(this EltariaPostDetailBlockSdo block) => new PostDetailBlockViewModel(block);
    }
}
