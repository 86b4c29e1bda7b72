/*
 * Filter entry for offboarding user processes with a field, a JSON-encoded value and a numeric
 * operator; the IsString extension reports true only for the Name field.
 */
using Eltaria.DataObject.Common;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Offboarding.Filters
{
    public static class OffboardingUserListFieldSdoExtensions
    {
        public static bool IsString(this OffboardingUserProcessListFieldSdo rlf)
        {
            return rlf == OffboardingUserProcessListFieldSdo.Name;
        }
    }
    public class OffboardingUserProcessListFilterSdo
    {
        public OffboardingUserProcessListFieldSdo Field { get; set; }
        public String JsonValue { get; set; }
        public NumberOperatorSdo Operator { get; set; }  
    }
}
