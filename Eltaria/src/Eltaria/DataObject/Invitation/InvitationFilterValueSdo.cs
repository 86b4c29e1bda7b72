/*
 * Holds an invitation filter as a type plus an optional subtype, settable through either
 * constructor.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.Invitation
{
    public class InvitationFilterValueSdo
    {
        #region Properties

        public InvitationFilterTypeValueSdo Type { get; set; }

        /// <summary>
        /// Left null by the parameterless and type-only constructors, meaning no subtype.
        /// </summary>
        public InvitationFilterSubTypeValueSdo? SubType { get; set; }

        #endregion Properties

        #region Constructors

        public InvitationFilterValueSdo() { }

        public InvitationFilterValueSdo(InvitationFilterTypeValueSdo type)
        {
            Type = type;
        }

        /// <summary>
        /// Chains to the type-only constructor, which sets Type before SubType.
        /// </summary>
        public InvitationFilterValueSdo(InvitationFilterTypeValueSdo type, InvitationFilterSubTypeValueSdo subType) : this(type)
        {
            SubType = subType;
        }

        #endregion Constructors
    }
}
