/*
 * Exception whose message says that the current home launcher, or the one with the given package,
 * is not supported by the Badges library.
 */
using System;
namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge
{
	public class BadgesNotSupportedException : Exception
	{
		public BadgesNotSupportedException():base("Current home launcher is not supported by Badges library")
		{

		}

		public BadgesNotSupportedException(string homePackage) : base(
			$"The home launcher with package {homePackage} is not supported by Badges library")
		{

		}
	}
}
