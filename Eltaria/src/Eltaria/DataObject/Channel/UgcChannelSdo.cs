/*
 * Minimal channel view of id, name and audience membership. It is copied field by field from a
 * ChannelByOrgAndGroupSdo or a ChannelSdo, or left at defaults by the parameterless constructor.
 */
using System;

namespace Eltaria.DataObject.Channel
{
    public class UgcChannelSdo
    {
        public UgcChannelSdo()
        {
        }

        /// <summary>
        /// Both copying constructors read the source at once, so passing null throws
        /// NullReferenceException.
        /// </summary>
        public UgcChannelSdo(ChannelByOrgAndGroupSdo cha)
        {
            Id = cha.Id;
            Name = cha.Name;
            UserIsInChannelAudience = cha.UserIsInChannelAudience;
        }
        
        public UgcChannelSdo(ChannelSdo cha)
        {
            Id = cha.Id;
            Name = cha.Name;
            UserIsInChannelAudience = cha.UserIsInChannelAudience;
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool UserIsInChannelAudience { get; set; }
    }
}
