/*
 * Plain data object gathering what a content creation screen needs: display switches for
 * user-generated content types and networks, moderation and language prompts, spoken languages,
 * per-type settings, and share and channel options. Unlike the response classes nearby, it has no
 * base class. Both of its collections stay null until assigned.
 */
using Eltaria.DataObject.Company.CopSettings.Enums;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.User.Web.Profile;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User.Content
{
	public class CreateContentInfosSdo
	{
		public CreateContentInfosSdo()
		{
		}

		#region Koudo & UGC
		public bool DisplayUserRequest { get; set; }

		public bool DisplayKudos { get; set; }

		public bool DisplayUgcLinkedInImported { get; set; }

		public bool DisplayUgcLink { get; set; }

		public bool DisplayUgcPhoto { get; set; }

		public bool DisplayUgcVideo { get; set; }

		public bool DisplayUgcAudio { get; set; }

		public bool DisplayUgcIdea { get; set; }

		public bool DisplayUgcPoll { get; set; }
		#endregion

		#region Networks
		public bool DisplayFacebook { get; set; }

		public bool DisplayTwitter { get; set; }

		public bool DisplayLinkedin { get; set; }
		#endregion

		#region Other settings things
		public bool UgcModerationEnabled { get; set; }

		public bool ShouldAskVideoLanguage { get; set; }

		public bool ShouldAskAudioLanguage { get; set; }

		/// <summary>
		/// first item is always the tenant default culture
		/// </summary>
		public List<LanguageSdo> VideoPossibleSpokenLanguages { get; set; }

		/// <summary>
		/// Maps each UGC type to its settings. A type with no entry has no settings, so read it
		/// with TryGetValue, since the indexer throws KeyNotFoundException on a missing key.
		/// </summary>
		public Dictionary<CreateContentUgcTypeSdo, CreateContentUgcSettingsSdo> UgcSettings { get; set; }

		public bool HasPublicVideoProvider { get; set; }

		public bool HasPrivateVideoProvider { get; set; }

		public UgcShareMode UgcShareMode { get; set; }

		/// <summary>
		/// Holds one channel choice option for the whole screen, while each
		/// CreateContentUgcSettingsSdo in UgcSettings carries its own ChannelChoiceOption.
		/// </summary>
		public UgcChannelChoiceOptionSdo UgcChannelChoiceOption { get; set; }
		#endregion
	}
}
