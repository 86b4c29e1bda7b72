/*
 * Splits badges into one collection the user has obtained and one the user has not.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge.Front
{
	public class MyBadgesSortedListsSdo
	{
        public ICollection<MyBadgeSdo> ObtainedBadgeList { get; set; }
        public ICollection<MyBadgeSdo> NotObtainedBadgeList { get; set; }
    }
}
