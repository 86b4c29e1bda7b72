using Eltaria.DataObject.Common;
using System;

namespace Eltaria.DataObject.Communication.Filters
{
    public static class ReleasedListFieldSdoExtensions
    {
        /// <summary>
        /// Teste si le field en paramètre est de type String.
        /// </summary>
        /// <param name="rlf">Le field à tester.</param>
        /// <returns>Vrai s'il est de type String, faux sinon.</returns>
        public static bool IsString(this DashboardListFieldSdo rlf)
        {
            // Only these two fields count as text. Any new text field must be added here, or it is
            // treated as non-string.
            return rlf == DashboardListFieldSdo.Name ||
                   rlf == DashboardListFieldSdo.UserName;
        }
    }
}
