using MvvmCross.ViewModels;
using Eltaria.DataObject.Post.Detail;
using Eltaria.Mobile.Common.Utilities;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
	/// <summary>
	/// A post of the same author, listed under a post's detail.
	/// </summary>
	public class SameAuthorPostViewModel : MvxViewModel
	{
		#region Fields

		private PostDetailSameAuthorPostSdo _post;
		private string _contentText;
		private string _contentDesc;

		#endregion

		#region Public Properties

		public PostDetailSameAuthorPostSdo Post
		{
			get => _post;
			set => SetProperty(ref _post, value);
		}

		public string ContentText
		{
			get => _contentText;
			set => SetProperty(ref _contentText, value);
		}

		public string ContentDesc
		{
			get => _contentDesc;
			set => SetProperty(ref _contentDesc, value);
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// As for grid posts: with a title, ContentText is the title and ContentDesc the
		/// description; without one, ContentText is the description.
		/// </summary>
		public SameAuthorPostViewModel(PostDetailSameAuthorPostSdo post)
		{
			Post = post;
			ContentText = string.IsNullOrEmpty(post.Title) ? TextUtils.DecodeHtml(post.Description) : TextUtils.DecodeHtml(post.Title);
			ContentDesc = string.IsNullOrEmpty(post.Title) ? string.Empty : TextUtils.DecodeHtml(post.Description);
		}

		#endregion
	}
}
