/*
 * Records whether a user already got a badge in the current period, when it was assigned, and when
 * the next assignment is allowed.
 */
using System;
using Eltaria.DataObject.Badge.Enums;

namespace Eltaria.DataObject.Badge.Assignments
{
	public class BadgeAssignmentUserLimitInfosSdo
	{
        public bool AlreadyAssignedThisPeriod { get; set; }
		public DateTime AssignDate { get; set; } = DateTime.MinValue;

		/// <summary>
		/// Defaults to one minute before the instance was created, so a fresh object is already
		/// past its next assign date. AssignDate defaults to DateTime.MinValue.
		/// </summary>
		public DateTime NextAssignDate { get; set; } = DateTime.UtcNow.AddMinutes(-1);
        public BadgeTypeSdo BadgeType { get; set; }
    }
}
