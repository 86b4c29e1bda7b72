/*
 * Plain data holder for a badge: id, picture URL and name.
 */
using System;

namespace Eltaria.DataObject.Questionnaire.Common
{
    public class BadgeInfoSdo
    {
        public Guid Id { get; set; }
        public string PictureUrl { get; set; }
        public string Name { get; set; }
    }
}
