/*
 * Converts strings and integers to enum values without throwing on unknown input, and reads a
 * display order from an enum member's DisplayAttribute. The string overloads without an ignoreCase
 * flag try the text as given, then lower-case, upper-case and first-letter-upper variants; each
 * variant is checked with Enum.IsDefined before Enum.Parse runs. The ignoreCase overloads use
 * Enum.TryParse instead, which also accepts numeric text.
 */
using System;
using System.Linq;

namespace Eltaria.DataObject.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Enum.IsDefined with a string matches member names exactly and case-sensitively, so an
        /// input such as "active" only matches a member named Active if one of the variants below
        /// spells it exactly. Numeric text such as "3" never matches and gives null.
        /// </summary>
        public static T? ToEnumSafe<T>(this string s) where T : struct
        {
            // The null check comes first because Enum.IsDefined throws on a null value.
            if (s != null && s.IsEnum<T>())
            {
                return _ToEnum<T>(s);
            }
            
            // Null and empty input stop here, before ToLowerInvariant would be called on null.
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            
            if (s.ToLowerInvariant().IsEnum<T>())
            {
                return _ToEnum<T>(s.ToLowerInvariant());
            }
            
            if (s.ToUpperInvariant().IsEnum<T>())
            {
                return _ToEnum<T>(s.ToUpperInvariant());
            }
            
            if (s.UppercaseFirstInvariant().IsEnum<T>())
            {
                return _ToEnum<T>(s.UppercaseFirstInvariant());
            }

            return null;
        }

        /// <summary>
        /// Enum.Parse throws on an unknown name, so callers here only reach it after IsEnum has
        /// confirmed the exact text.
        /// </summary>
        public static T _ToEnum<T>(this string s) where T : struct => (T)Enum.Parse(typeof(T), s);

        /// <summary>
        /// Enum.TryParse accepts numeric text as well as names, so "5" gives (T)5 even when no
        /// member has the value 5.
        /// </summary>
        public static T? ToEnumSafe<T>(this string s, bool ignoreCase) where T : struct
        {
            if (Enum.TryParse(s, ignoreCase, out T t))
            {
                return t;
            }

            return null;
        }

        /// <summary>
        /// Enum.IsDefined throws if T is not an enum or if the enum's underlying type is not int.
        /// </summary>
        public static T ToEnumSafe<T>(this int i, T defaultValue) where T : struct
        {
            if (i.IsEnum<T>())
            {
                return (T)Enum.ToObject(typeof(T), i);
            }

            return defaultValue;
        }

        public static T? ToEnumSafe<T>(this int i, T? defaultValue = null) where T : struct
        {
            if (i.IsEnum<T>())
            {
                return (T)Enum.ToObject(typeof(T), i);
            }

            return defaultValue;
        }

        /// <summary>
        /// Same lookup as ToEnumSafe(string), falling back to defaultValue when no name matches.
        /// </summary>
        public static T ToEnumSafe<T>(this string s, T defaultValue) where T : struct
        {
            return s.ToEnumSafe<T>() ?? defaultValue;
        }

        public static T ToEnumSafe<T>(this string s, T defaultValue, bool ignoreCase) where T : struct
        {
            if (Enum.TryParse(s, ignoreCase, out T t))
            {
                return t;
            }

            return defaultValue;
        }

        public static bool IsEnum<T>(this string s) => Enum.IsDefined(typeof(T), s);

        public static bool IsEnum<T>(this int i) => Enum.IsDefined(typeof(T), i);

        /// <summary>
        /// Gives DisplayAttribute.Order, or 99 when the member has no DisplayAttribute or no Order
        /// set. For example, [Display(Order = 2)] gives 2.
        /// </summary>
        public static int GetOrder(this Enum t)
        {
            return t.GetType().GetMember(t.ToString())
                                                .FirstOrDefault()
                                                ?.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), true)
                                                ?.Cast<System.ComponentModel.DataAnnotations.DisplayAttribute>()
                                                ?.FirstOrDefault()
                                                ?.GetOrder() ?? 99;
        }
    }
}
