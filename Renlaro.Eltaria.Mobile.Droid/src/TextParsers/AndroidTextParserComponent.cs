/*
 * Binds a string to a TextView through MvvmCross. Null, empty or whitespace values clear the view
 * and stop there. Any other value goes to the ITextParser: a successful parse is passed to the
 * subclass's HandleParsingResult to build styled text, and a failed parse shows the raw string
 * unchanged.
 */
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities.TextParsers.Interfaces;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models;

namespace Renlaro.Eltaria.Mobile.Droid.TextParsers
{
    public abstract class AndroidTextParserComponent<T> : MvxAndroidTargetBinding<TextView, string> where T : ParsingResult
    {
        private readonly ITextParser<T> _parser;
        protected AndroidTextParserComponent(TextView target, ITextParser<T> parser) : base(target)
        {
            _parser = parser;
        }

        /// <summary>
        /// Success and failure both write to the view, so a previously styled text never survives a
        /// new value. On success the base class does not assign Text itself.
        /// </summary>
        protected override void SetValueImpl(TextView target, string value)
        {
            if (_parser.TryParseText(value, out var parsingResult))
            {
                HandleParsingResult(target, parsingResult);
            }
            else
            {
                target.Text = value;
            }
        }

        /// <summary>
        /// Null, empty or whitespace values skip the parser and clear the TextView's text.
        /// </summary>
        protected override bool ShouldSkipSetValueForViewSpecificReasons(TextView target, string value)
        {
            if (!value.IsNullOrWhiteSpace())
            {
                return false;
            }

            target.Text = string.Empty;
            return true;
        }

        /// <summary>
        /// Implementations must set the target's text themselves, because nothing else shows the
        /// parsed result.
        /// </summary>
        protected abstract void HandleParsingResult(TextView target, T parsingResult);
    }
}
