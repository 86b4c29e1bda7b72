/*
 * Flattened kudos record whose constructor copies fields from a UserKudosSdo and replaces its
 * content list with a single name chosen by GetName for the given culture.
 */
using System;

namespace Eltaria.DataObject.Kudos
{
    public class UserKudosLightSdo
    {
        public UserKudosLightSdo(){}

        /// <summary>
        /// Passing a null sdo throws a NullReferenceException on the first property read.
        /// </summary>
        public UserKudosLightSdo(UserKudosSdo sdo, string userCulture)
        {
            Id = sdo.Id;
            Name = sdo.GetName(userCulture);
            MediaShortCode = sdo.MediaShortCode;
            Position = sdo.Position;
            GiverId = sdo.GiverId;
            GiverFirstname = sdo.GiverFirstname;
            GiverLastname = sdo.GiverLastname;
            Message = sdo.Message;
        }
        
        public Guid Id { get; set; }
        public string Name { get; set; }
        public int Position { get; set; }
        public string MediaShortCode { get; set; }
        public string Message { get; set; }
        public string GiverFirstname { get; set; }
        public string GiverLastname { get; set; }
        /// <summary>
        /// Computed on each read; a null part is treated as empty, so two null names give a single
        /// space.
        /// </summary>
        public string GiverFullname => GiverFirstname + " " + GiverLastname;
        public Guid GiverId { get; set; }
    }
}
