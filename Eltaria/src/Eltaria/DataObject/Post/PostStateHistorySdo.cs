/*
 * Holds one entry of a post's state history: who acted, when, on what state, and the localization
 * key shown for that entry.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class PostStateHistorySdo
    {
        private string _stateTrad;

        public string Username { get; set; }
        public string UserImage { get; set; }
        public PostSocStateSdo? State { get; set; }

        public string Traduction
        {
            // TranslationValidated events always return the fixed key and ignore any set value;
            // for other events, a non-blank set value wins, and otherwise the key comes from
            // State, or from the enum's default value when State is null.
            get => Type == Eltaria.DataObject.Post.PostSoc.PostSocEventTypeSdo.TranslationValidated ? "TRANSLATION_CONTENT_VALIDATION_HISTORY" :
                string.IsNullOrWhiteSpace(_stateTrad) ? State.GetValueOrDefault().GetTradHistory() : _stateTrad;
            set => _stateTrad = value;
        }

        public DateTime ActionDate { get; set; }
        public string RefusalNote { get; set; }
        public Eltaria.DataObject.Post.PostSoc.PostSocEventTypeSdo Type { get; set; }
    }
}
