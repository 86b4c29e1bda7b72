/*
 * Carries a translated post, with flags for whether it can be translated and whether it has been.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.Messenging.Translation;

public class TranslatedPostMessage : MvxMessage
{
    private TranslatedPostMessage(object sender) : base(sender)
    {
    }

    /// <summary>
    /// Both flags default to false, so a call with only a post reports it as neither translatable
    /// nor translated.
    /// </summary>
    public TranslatedPostMessage(object sender, EltariaPostSdo translatedPost, bool isTranslatable = false, bool isTranslated = false)
        : this(sender)
    {
        TranslatedPost = translatedPost;
        IsTranslatable = isTranslatable;
        IsTranslated = isTranslated;
    }

    public EltariaPostSdo TranslatedPost { get; set; }

    public bool IsTranslatable { get; set; }

    public bool IsTranslated { get; set; }
}
