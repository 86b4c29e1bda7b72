/*
 * Holds a post, a CopId and an optional day count that is resolved by GetNbDays and checked by
 * IsValid.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts
{
    using System;
    using System.Collections.Generic;

    public class DoSuggestRequestPcl
    {
        public const int DefaultNbDays = 7;

        public Guid CopId { get; set; }
        public Guid PotId { get; set; }
        public int? NbDays { get; set; }

        /// <summary>
        /// A null NbDays resolves to DefaultNbDays, which is 7.
        /// </summary>
        public int GetNbDays() => NbDays ?? DefaultNbDays;

        public bool IsValid()
        {
            // everything is ok if not defined !
            if (!NbDays.HasValue)
            {
                return true;
            }
            // Only 1, 3, 7 or 14 pass, so 5 fails.
            var expectedValues = new List<int> { 1, 3, 7, 14 };

            return expectedValues.Contains(NbDays.Value);
        }
    }
}
