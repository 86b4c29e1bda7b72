/*
 * Reads post detail blocks from JSON polymorphically. The converter looks at each object's Type
 * field and hands its JsonCreationConverter base an empty instance of the matching block subclass.
 * The abstract base block keeps the type tag fixed by each subclass constructor and exposes text
 * through a protected virtual property that GetReadableText returns.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;

namespace Eltaria.DataObject.Post.Detail.Blocks
{
	public class PostDetailBlockJsonConverter : JsonCreationConverter<EltariaPostDetailBlockSdo>
	{
		/// <summary>
		/// Maps the parsed type to a new, empty block; only the concrete class is chosen here.
		/// </summary>
		protected override EltariaPostDetailBlockSdo Create(Type objectType, JObject jObject)
		{
			// A missing, null or unknown Type falls back to Title. The parse is case-sensitive, so
			// "richtext" also becomes a title block. Numeric strings parse too, even for values
			// with no named member.
			if (!Enum.TryParse(jObject.Value<string>("Type"), out EltariaPostDetailBlockTypeSdo blockType))
				blockType = EltariaPostDetailBlockTypeSdo.Title;
			switch (blockType)
			{
				case EltariaPostDetailBlockTypeSdo.Title:
					return new EltariaPostDetailTitleBlockSdo();
				case EltariaPostDetailBlockTypeSdo.RichText:
					return new EltariaPostDetailRichTextBlockSdo();
				case EltariaPostDetailBlockTypeSdo.Media:
					return new EltariaPostDetailMediaBlockSdo();
				case EltariaPostDetailBlockTypeSdo.MultipleMedia:
					return new EltariaPostDetailMultipleMediaBlockSdo();
				case EltariaPostDetailBlockTypeSdo.Idea:
					return new EltariaPostDetailIdeaBlockSdo();
				case EltariaPostDetailBlockTypeSdo.Summary:
					return new EltariaPostDetailSummaryBlockSdo();
				case EltariaPostDetailBlockTypeSdo.Retweet:
					return new EltariaPostDetailRetweetBlockSdo();
				case EltariaPostDetailBlockTypeSdo.Quote:
					return new EltariaPostDetailQuoteBlockSdo();
				case EltariaPostDetailBlockTypeSdo.LinkedInReshare:
					return new EltariaPostDetailLinkedInReshareBlockSdo();
				case EltariaPostDetailBlockTypeSdo.VideoWithSources:
					return new EltariaPostDetailVideoWithSourcesBlockSdo();
				case EltariaPostDetailBlockTypeSdo.EmbedVideo:
					return new EltariaPostDetailEmbedVideoBlockSdo();
				case EltariaPostDetailBlockTypeSdo.TwitterCard:
					return new EltariaPostDetailTwitterCardBlockSdo();
				case EltariaPostDetailBlockTypeSdo.AudioWithSources:
					return new EltariaPostDetailAudioWithSourcesBlockSdo();
                case EltariaPostDetailBlockTypeSdo.CtaButton:
                    return new EltariaPostDetailCtaButtonBlockSdo();
                // Reached only by a parsed value with no case above, such as a number outside the
                // named members; null is returned.
                default:
					return null;
			}
		}
	}

	/// <summary>
	/// The attribute on the base class makes every EltariaPostDetailBlockSdo property or array go
	/// through the type switch above, so Blocks arrays come back as concrete subclasses.
	/// </summary>
	[JsonConverter(typeof(PostDetailBlockJsonConverter))]
  public abstract class EltariaPostDetailBlockSdo {
    public int Order { get; set; }
    /// <summary>
    /// Empty unless a subclass overrides it, so blocks like the audio block yield "" from
    /// GetReadableText.
    /// </summary>
    protected virtual String ReadableText => "";

    public EltariaPostDetailBlockSdo(EltariaPostDetailBlockTypeSdo type) {
      Type = type;
    }

    /// <summary>
    /// Get-only and set once by the subclass constructor, so it always matches the concrete class.
    /// </summary>
    public EltariaPostDetailBlockTypeSdo Type { get; }

    public String GetReadableText() {
      return ReadableText;
    }
  }


}
