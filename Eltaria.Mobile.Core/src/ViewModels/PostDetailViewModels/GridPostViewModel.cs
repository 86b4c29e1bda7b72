/*
 * Turns one grid post record into display-ready strings for binding. The constructor stores the
 * record and computes the author name, relative date, headline and description once. Each setter
 * goes through SetProperty, so bound views are notified of changes.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
	public class GridPostViewModel : MvxViewModel
	{
		#region Fields

		private string _contentText;
		private string _contentDesc;
		private string _username;
		private GridPostSdo _post;
		private string _date;

		#endregion

		#region Public Properties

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

		public string Username
		{
			get => _username;
			set => SetProperty(ref _username, value);
		}

		public GridPostSdo Post
		{
			get => _post;
			set => SetProperty(ref _post, value);
		}

		public string Date
		{
			get => _date;
			set => SetProperty(ref _date, value);
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// The record must be non-null because the constructor reads its members directly.
		/// </summary>
		public GridPostViewModel(GridPostSdo gridPostSdo)
		{
			Post = gridPostSdo;
			// The user-view display name is used unless it is null or whitespace; otherwise the
			// post's own creator name is used.
			Username = gridPostSdo.UserView_CreatorDisplayName.IsNullOrWhiteSpace() ? gridPostSdo.CreatorDisplayName : gridPostSdo.UserView_CreatorDisplayName;
			Date = gridPostSdo.CreatedAt.TimeAgoLocal();
			// With a title, the title becomes ContentText and the text becomes ContentDesc.
			// Without one, the text moves up to ContentText and ContentDesc is empty. A
			// whitespace-only title counts as present, because only null or empty is tested.
			ContentText = string.IsNullOrEmpty(gridPostSdo.Title) ? TextUtils.DecodeHtml(gridPostSdo.Text) : TextUtils.DecodeHtml(gridPostSdo.Title);
			ContentDesc = string.IsNullOrEmpty(gridPostSdo.Title) ? string.Empty : TextUtils.DecodeHtml(gridPostSdo.Text);
		}

		#endregion
	}
}
