using System;
using System.Collections;

namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// One visibility rule for any bound value, each kind read as its own converter reads it: null
    /// is hidden, a bool by its value, a text when not blank, a Guid when not empty, a number when
    /// above zero, a collection when it holds an item; any other object is visible. Invert turns
    /// the result the other way.
    /// </summary>
    public static class UnifiedVisibilityConverter
    {
        public static bool Convert(object value, bool invert)
        {
            bool visible;
            switch (value)
            {
                case null:
                    visible = false;
                    break;
                case bool b:
                    visible = b;
                    break;
                case string s:
                    visible = !string.IsNullOrWhiteSpace(s);
                    break;
                case Guid g:
                    visible = g != Guid.Empty;
                    break;
                case int i:
                    visible = i > 0;
                    break;
                case long l:
                    visible = l > 0;
                    break;
                case double d:
                    visible = d > 0;
                    break;
                case ICollection c:
                    visible = c.Count > 0;
                    break;
                case IEnumerable e:
                    visible = e.GetEnumerator().MoveNext();
                    break;
                default:
                    visible = true;
                    break;
            }

            return visible != invert;
        }
    }
}
