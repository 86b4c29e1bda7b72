/*
 * Shapes wall-of-fame data for display. WallOfFameFrontItem copies name, id, description, badges
 * and theme from a source data object and turns its image short id into a 512-size media URL.
 * WofBadgeItemViewModel builds a bindable view of one badge entry: profile images for up to three
 * users on a podium, plus the badge image, name, description and a localized participant-count
 * label.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.WallOfFame;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Badges;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges
{
  /// <summary>
  /// Only the values assigned in the constructor come from the source object; other inherited
  /// members are not copied from it.
  /// </summary>
  public class WallOfFameFrontItem : WallOfFameFrontSdo
  {
    public WallOfFameFrontItem(WallOfFameFrontSdo parent)
    {
      WofName= parent.Name;
      WofId = parent.WofId;
      WofDesc= parent.Description;
      // The short id is resolved through the static ImageCdnService helper, always at the 512
      // media size.
      WofImageUrl = ImageCdnService.GetMediaUrlFromShortId(parent.ImageShort, MediaSize.Media512);
      Badges = parent.Items;
      WofTheme = parent.WofTheme;
      
    }


    public string WofName { get; set; }

    public string WofDesc { get; set; }

    public string WofImageUrl { get; set; }

    public List<WallOfFameFrontItemSdo> Badges { get; set; }
  }


	public class WofBadgeItemViewModel : MvvmCross.ViewModels.MvxViewModel
	{
		public WallOfFameFrontItemSdo WofItem { get; set; }

		public WallOfFameBadgesViewModel Parent { get; set; }

		private string _firstUserImage;

		public string FirstUserImage
		{
			get => _firstUserImage;
			set { SetProperty(ref _firstUserImage, value); }
		}

		private string _secondUserImage;

		public string SecondUserImage
		{
			get => _secondUserImage;
			set { SetProperty(ref _secondUserImage, value); }
		}

		private string _thirdUserImage;

		public string ThirdUserImage
		{
			get => _thirdUserImage;
			set { SetProperty(ref _thirdUserImage, value); }
		}

		private string _badgeImage;
		public string BadgeImage
		{
			get => _badgeImage;
			set { SetProperty(ref _badgeImage, value); }
		}

		private string _badgeName;
		public string BadgeName
		{
			get => _badgeName;
			set { SetProperty(ref _badgeName, value); }
		}

		private string _badgeDesc;
		public string BadgeDesc
		{
			get => _badgeDesc;
			set { SetProperty(ref _badgeDesc, value); }
		}

		private string _participantsNumberLabel;

		public string ParticipantsNumberLabel
		{
			get => _participantsNumberLabel;
			set { SetProperty(ref _participantsNumberLabel, value); }
		}

		private bool _shouldDisplayPodium;

		public bool ShouldDisplayPodium
		{
			get => _shouldDisplayPodium;
			set { SetProperty(ref _shouldDisplayPodium, value); }
		}

		public WofBadgeItemViewModel(WallOfFameBadgesViewModel parent, WallOfFameFrontItemSdo wofItem)
		{
			Parent = parent;
			WofItem = wofItem;

			// The podium appears only when Users has at least one element. A null or empty list
			// leaves ShouldDisplayPodium false and all three images null.
			if (wofItem.Users?.Any() == true)
			{
				if (wofItem.Users?.FirstOrDefault() is WallOfFameUserSdo firstWofUserSdo)
				{
					FirstUserImage = Services.Cdn.ImageCdnService.Instance.GetUserProfileImage(wofItem.Users?.FirstOrDefault()?.UsrId);
				}
				// ElementAtOrDefault returns null past the end of the list, and the type pattern
				// rejects null. With two users, for example, ThirdUserImage stays null while the
				// podium is still shown.
				if (wofItem.Users?.ElementAtOrDefault(1) is WallOfFameUserSdo secondWofUserSdo)
				{
					SecondUserImage = Services.Cdn.ImageCdnService.Instance.GetUserProfileImage(wofItem.Users?.ElementAtOrDefault(1)?.UsrId);

				}
				if (wofItem.Users?.ElementAtOrDefault(2) is WallOfFameUserSdo thirdWofUserSdo)
				{
					ThirdUserImage = Services.Cdn.ImageCdnService.Instance.GetUserProfileImage(wofItem.Users?.ElementAtOrDefault(2)?.UsrId);
				}

				ShouldDisplayPodium = true;
			}

			BadgeImage = wofItem.Image;

			BadgeName = wofItem.Name;

			BadgeDesc = wofItem.Description;

			// Picks the label by count: 0 uses the no-participant text, 1 the singular format, and
			// any other value the plural format. For example, 5 gives the plural text with 5
			// inserted.
			if (wofItem.NbParticipants == 0)
				ParticipantsNumberLabel = EmbeddedResources.Badges.TxtWofNoParticipantLabel;
			else
				ParticipantsNumberLabel = wofItem.NbParticipants == 1
				? string.Format(EmbeddedResources.Badges.TxtWofParticipantLabel, wofItem.NbParticipants)
				: string.Format(EmbeddedResources.Badges.TxtWofParticipantsLabel, wofItem.NbParticipants);
		}
	}
}
