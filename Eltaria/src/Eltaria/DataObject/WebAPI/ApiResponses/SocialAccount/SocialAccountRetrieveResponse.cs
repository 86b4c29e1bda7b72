/*
 * Extends SocialAccountExistingResponse with eight more string fields, so one object carries the
 * inherited account state plus descriptive values. It names the base type by full path, so it
 * needs only System.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class SocialAccountRetrieveResponse : Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount.SocialAccountExistingResponse
	{
		public String Url
		{
			get; set;
		}

		public String Name
		{
			get; set;
		}

		public String Description
		{
			get; set;
		}

		public String Picture
		{
			get; set;
		}

		public String AccountId
		{
			get; set;
		}

		public String Key
		{
			get; set;
		}

		public String Title
		{
			get; set;
		}

		public String Source
		{
			get; set;
		}
	}
}
