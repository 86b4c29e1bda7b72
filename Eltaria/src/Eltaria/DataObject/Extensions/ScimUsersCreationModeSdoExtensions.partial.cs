/*
 * Maps each SCIM user-creation mode to the label shown for it.
 */
using Eltaria.DataObject.Scim;
using System.Collections.Generic;

namespace Eltaria.DataObject.Extensions
{
    public static class ScimUsersCreationModeSdoExtensions
    {
        /// <summary>
        /// This table is shared and static. GetLabel throws KeyNotFoundException for any enum value
        /// that has no entry here.
        /// </summary>
        private static Dictionary<ScimUsersCreationModeSdo, string> labels = new Dictionary<ScimUsersCreationModeSdo, string>
        {
            [ScimUsersCreationModeSdo.None] = "Disabled",
            [ScimUsersCreationModeSdo.PreRegister] = "Pre Register",
            [ScimUsersCreationModeSdo.PreRegisterAndInvite] = "Pre Register and invite",
            [ScimUsersCreationModeSdo.InviteOnly] = "Invite only",
        };

        public static string GetLabel(this ScimUsersCreationModeSdo mode) => labels[mode];
    }
}
