/*
 * Holds the core badge record: identity, audience and creator links, validity dates, display
 * position, a winner count with its date, and per-culture contents. The behaviour flags are
 * derived from Type, and validity depends only on the contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Eltaria.DataObject.Badge.Enums;

namespace Eltaria.DataObject.Badge
{
    public class BadgeSdo : IValidModel
    {
        public BadgeSdo()
        {

        }
        public string BadgeAutoKey{ get; set; }

        public Guid? AudienceId { get; set; }
        public Guid BadId { get; set; }
        public Guid? CreatorId { get; set; }

        public DateTime BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime LastEditedDate { get; set; }
        public int Position { get; set; }
        public string Category { get; set; }
        public int NbTotalUsers { get; set; }
        public DateTime NbTotalUsersLastDate { get; set; }

        public IEnumerable<BadgeContentSdo> BadgeContentList { get; set; }
       
        public BadgeTypeSdo Type { get; set; }
        public bool CanHaveCriterias => Type.CanHaveCriterias();
        public bool IsActive { get; set; }
        public bool IsSecret { get; set; }
        /// <summary>
        /// Only the MultipleAssignation type allows the same badge to be given more than once.
        /// </summary>
        public bool CanBeGivenMoreThanOnce => this.Type == BadgeTypeSdo.MultipleAssignation;
        public bool CanBeGivenByMember { get; set; }
        
        public bool IsWallOfFame { get; set; }

        /// <summary>
        /// True when every content item is valid, and also when there are none; being virtual, it
        /// can be extended by subclasses.
        /// </summary>
        public virtual bool IsValid()
        {
            return BadgeContentList.All(item => item.IsValid());
        }
    }
}
