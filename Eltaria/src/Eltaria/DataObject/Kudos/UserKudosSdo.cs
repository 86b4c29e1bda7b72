/*
 * Kudos record holding per-content entries in ContentList plus giver details; UserKudosLightSdo
 * copies it into a form with one resolved name.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Kudos
{
    public class UserKudosSdo
    {
        public Guid Id { get; set; }
        public IEnumerable<KudosContentSdo> ContentList { get; set; }
        public int Position { get; set; }
        public string MediaShortCode { get; set; }
        public string Message { get; set; }
        public string GiverFirstname { get; set; }
        public string GiverLastname { get; set; }
        /// <summary>
        /// Both parts null yields a lone space.
        /// </summary>
        public string GiverFullname => GiverFirstname + " " + GiverLastname;
        public Guid GiverId { get; set; }
    }
}
