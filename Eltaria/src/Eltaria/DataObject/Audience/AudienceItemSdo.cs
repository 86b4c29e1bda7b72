/*
 * Describes one audience in a list: its identifier, name, admin, last update date, filter rule
 * status, number of targeted users, and whether it is calculated or scoped.
 */
using System;
using Eltaria.DataObject.FilterRule;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Audience
{
	public class AudienceItemSdo
	{
		public Guid Id { get; set; }

		public string Name { get; set; }

        public UserLightSdo Admin { get; set; }
		
		public DateTime LastUpdateDate { get; set; }

		public FilterRuleStatusSdo Status { get; set; }

		public int NbTargetedUsers { get; set; }

        public bool IsCalculated { get; set; }

        public bool IsScoped { get; set; }
    }
}
