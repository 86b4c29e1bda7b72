/*
 * Comment block at position 2 with prefill text, placeholder text and an optional character limit.
 */
namespace Eltaria.DataObject.Share.Blocs
{
    public class CommentBloc : Bloc
    {
        public override BlocId Id { get; protected set; } = BlocId.Comment;

        public override int Position { get; protected set; } = 2;

        public string PrefillText { get; set; }

        public int? MaxChars { get; set; }

        public bool HasMaxChars => MaxChars.HasValue;

        /// <summary>
        /// Null when there is no limit; otherwise MaxChars minus the prefill length, e.g. 280 and
        /// 30 characters give 250, and a null PrefillText gives null.
        /// </summary>
        public int? RemainingChars => HasMaxChars ? MaxChars - PrefillText?.Length : null;

        public string PlaceholderText { get; set; }
    }
}
