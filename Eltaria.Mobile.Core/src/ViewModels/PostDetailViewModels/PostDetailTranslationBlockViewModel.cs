/*
 * Holds a detail block for display and copies the block's type into its own Type property. The
 * translation subclass uses the parameterless base constructor, so its Type and Block keep their
 * default values. It holds the owning detail view model and the post's original language instead
 * of a block.
 */
using Eltaria.DataObject.Post.Detail.Blocks;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall.Horizontal.Media.Image;
using Eltaria.Search.Models.Enums;
using System;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    public class PostDetailBlockViewModel
    {
        public PostDetailBlockViewModel(EltariaPostDetailBlockSdo block)
        {
            Type = block.Type;
            Block = block;
        }

        /// <summary>
        /// Leaves Type at its default value and Block null; the translation subclass uses it.
        /// </summary>
        public PostDetailBlockViewModel()
        {
        }

        public EltariaPostDetailBlockTypeSdo Type { get; set; }
        public EltariaPostDetailBlockSdo Block { get; set; }
        public string ParsedMentionString { get; set; }
        public string BlockTitle { get; set; }
    }

    public class PostDetailTranslationBlockViewModel : PostDetailBlockViewModel
    {
        public PostDetailTranslationBlockViewModel(PostDetailV2ViewModel detail, string originalLanguage)
        {
            PostDetail = detail;
            OriginalLanguage = originalLanguage;
        }

        public PostDetailV2ViewModel PostDetail { get; set; }
        public string OriginalLanguage { get; set; }
    }
}
