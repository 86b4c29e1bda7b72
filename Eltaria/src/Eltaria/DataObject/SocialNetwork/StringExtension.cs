/*
 * Converts strings to social network enum values and answers network capability questions. It
 * parses through EnumExtensions.ToEnumSafe and short names, and IsNetworkTypeAnISocialNetwork
 * builds on the parse with a none fallback. IsExternalCommentPossibleList holds the networks
 * allowing external comments.
 */
using Eltaria.DataObject.Extensions;
using System;
using System.Linq;

namespace Eltaria.DataObject.SocialNetwork
{
    public static class StringExtension
    {
        /// <summary>
        /// Currently holds only linkedin; IsExternalCommentPossible reads it, so editing it changes
        /// that answer.
        /// </summary>
        public static SocialNetworkNameSdo[] IsExternalCommentPossibleList = new SocialNetworkNameSdo[]
        {
            SocialNetworkNameSdo.linkedin
        };

        /// <summary>
        /// Passes defaultOne, which is none unless given, as the fallback value.
        /// </summary>
        public static SocialNetworkNameSdo ToSocialNetworkNameEnumOrDefault(this string str, SocialNetworkNameSdo defaultOne = SocialNetworkNameSdo.none)
        {
            return EnumExtensions.ToEnumSafe(str, defaultOne, true);
        }

        /// <summary>
        /// Nullable variant using the same ToEnumSafe call without a fallback value.
        /// </summary>
        public static SocialNetworkNameSdo? ToSocialNetworkNameEnum(this string str)
        {
            return EnumExtensions.ToEnumSafe<SocialNetworkNameSdo>(str, true);
        }

        /// <summary>
        /// Compares against ToShortName with ordinal, case-sensitive equality. With no match,
        /// FirstOrDefault returns null, because the sequence is of the nullable type.
        /// </summary>
        public static SocialNetworkNameSdo? ToSocialNetworkNameEnumFromShortName(this string shortName)
        {
            return Enum.GetValues(typeof(SocialNetworkNameSdo)).Cast<SocialNetworkNameSdo?>()
                .FirstOrDefault(val => val.Value.ToShortName().Equals(shortName));
        }

        /// <summary>
        /// Parses with the none fallback before delegating, so an unparsable string is judged as
        /// none.
        /// </summary>
        public static bool IsNetworkTypeAnISocialNetwork(this string networkType)
        {
            var nn = networkType.ToSocialNetworkNameEnumOrDefault();
            return SocialNetworkNameExtensionSdo.IsNetworkTypeAnISocialNetwork(nn);
        }

        /// <summary>
        /// Linear lookup in IsExternalCommentPossibleList.
        /// </summary>
        public static bool IsExternalCommentPossible(this SocialNetworkNameSdo snn)
        {
            return IsExternalCommentPossibleList.Contains(snn);
        }
    }
}
