/*
 * Exposes the UserDetail resource strings as static properties, each a fixed key looked up in the
 * current UI culture on every read. Unlike the sibling classes, it is not declared static, so it
 * can be instantiated, though instances hold no state.
 */
#nullable disable
#pragma warning disable 1591

namespace Eltaria.Mobile.EmbeddedResources
{
	public class UserDetail
	{

		/// <summary>
		/// The fully qualified name selects the resource class in the Strings namespace rather than
		/// this class of the same name.
		/// </summary>
		private static string GetString(string value) => Eltaria.Mobile.EmbeddedResources.Strings.UserDetail.ResourceManager.GetString (value, System.Globalization.CultureInfo.CurrentUICulture);
		
		public static string TxtUserBioTitle => GetString("TxtUserBioTitle");
		public static string TxtUserNoBadgesLabel => GetString("TxtUserNoBadgesLabel");
		public static string TxtUserNoBioLabel => GetString("TxtUserNoBioLabel");
		public static string TxtUserNoCommentsLabel => GetString("TxtUserNoCommentsLabel");
		public static string TxtUserNoContentLabel => GetString("TxtUserNoContentLabel");
		public static string TxtUserNoSocialNetworksLabel => GetString("TxtUserNoSocialNetworksLabel");
		public static string TxtUserSocialNetworksTitle => GetString("TxtUserSocialNetworksTitle");
		public static string TxtUserChatSecretConversation => GetString("TxtUserChatSecretConversation");
		public static string TxtUserChatNormalConversation => GetString("TxtUserChatNormalConversation");
		public static string TxtUserChatConversationType => GetString("TxtUserChatConversationType");
	}
}

#pragma warning restore 1591
