using System;

namespace Eltaria.DataObject.Leads.SessionApi
{
	/// <summary>
	/// Tracking-link session metadata kept as raw text. The Get methods parse it, so a bad value
	/// gives null or a fallback instead of an exception.
	/// </summary>
	public class SelvatixSessionDataMetadatasSdo
	{
		/// <summary>
		/// Campaign User Social Action Link Id.
		/// </summary>
		public string chaId { get; set; }

		/// <summary>
		/// Campaign User Promotion (Invitation) Link Id.
		/// </summary>
		public string copId { get; set; }

		/// <summary>
		/// Campaign Channel Post Id.
		/// </summary>
		public string potId { get; set; }

		/// <summary>
		/// User Id.
		/// </summary>
		public string usrId { get; set; }

		/// <summary>
		/// Url Type (Social Network).
		/// </summary>
		public string urlType { get; set; }

		/// <summary>
		/// Social Network permalink ('fb', 'tw', ...).
		/// </summary>
		public string networkPermalink { get; set; }

		/// <summary>
		/// Generic permalink (not network specific, when used we should already know the needed network).
		/// </summary>
		public string permalink { get; set; }

		/// <summary>
		/// Network target / reference.
		/// </summary>
		public string targetNetwork { get; set; }

		/// <summary>
		/// Social App Id.
		/// </summary>
		public string soaId { get; set; }

		/// <summary>
		/// Pending Social Action Id.
		/// </summary>
		public string PscId { get; set; }

		/// <summary>
		/// Null, empty or non-Guid text returns null. Guid.Empty also returns null unless
		/// allowGuidEmpty is true, and none of the public getters pass true.
		/// </summary>
		private Nullable<Guid> GetGuidFromField(string field, bool allowGuidEmpty = false)
		{
			Guid res;
			if (!Guid.TryParse(field, out res))
			{
				return null;
			}

			if (res != Guid.Empty || allowGuidEmpty)
			{
				return res;
			}

			return null;
		}

		/// <summary>
		/// Null, non-numeric or out-of-range text returns ifNotFound. For example "abc" or
		/// "99999999999" gives ifNotFound, while "3" gives 3.
		/// </summary>
		private int GetIntFromField(string field, int ifNotFound)
		{
			int res;

			if (!int.TryParse(field, out res))
			{
				return ifNotFound;
			}
			return res;
		}

		/// <summary>
		/// Get Campaign User Social Action Link Id.
		/// </summary>
		public Nullable<Guid> GetChaId()
		{
			return GetGuidFromField(chaId);
		}

		/// <summary>
		/// Get Campaign User Promotion (Invitation) Link Id.
		/// </summary>
		public Nullable<Guid> GetCopId()
		{
			return GetGuidFromField(copId);
		}

		/// <summary>
		/// Get Campaign Channel Post Id.
		/// </summary>
		public Nullable<Guid> GetPotId()
		{
			return GetGuidFromField(potId);
		}

		/// <summary>
		/// Get User Id.
		/// </summary>
		public Nullable<Guid> GetUsrId()
		{
			return GetGuidFromField(usrId);
		}

		/// <summary>
		/// Get Social App Id.
		/// </summary>
		public Nullable<Guid> GetSoaId()
		{
			return GetGuidFromField(soaId);
		}

		/// <summary>
		/// Get Pending Social Action Id.
		/// </summary>
		public Nullable<Guid> GetPscId()
		{
			return GetGuidFromField(PscId);
		}

		/// <summary>
		/// Get Url type.
		/// </summary>
		public int GetUrlType(int ifNotFoundVal)
		{
			// The caller picks the fallback, so an unparsable urlType can be told apart from any
			// real value.
			return GetIntFromField(urlType, ifNotFoundVal);
		}
	}
}
