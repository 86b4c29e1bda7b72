/*
 * Profile fields a user page can show. Each has an explicit value from 1 to 22 and a separate
 * Display Order set through DataAnnotations. Order does not follow the value and repeats across
 * fields: Avatar and Ranking are both 1, and Name and Points are both 2. No member is 0, so the
 * default value names no field.
 */
using Eltaria.DataObject.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.User.Profile;

///<summary> Type of  name</summary>
public enum UserProfileFieldsSdo
{    
    [Display(Order = 1)]
    Avatar = 1, // NoGrouping
    [Display(Order = 2)]
    Name = 2,   // NoGrouping
    [Display(Order = 8)]
    JobTitle = 3,
    [Display(Order = 12)]
    Mobile = 4,
    [Display(Order = 13)]
    PostalAddress = 5,
    [Display(Order = 15)]
    SegmentationGroups = 6, // NoGrouping
    [Display(Order = 11)]
    Biography = 7,
    [Display(Order = 10)]
    WebsiteUrl = 8,
    [Display(Order = 5)]
    Badge = 9,
    [Display(Order = 1)]
    Ranking = 10,
    [Display(Order = 2)]
    Points = 11, // NoGrouping
    [Display(Order = 7)]
    RegistrationDate = 12, // NoGrouping
    [Display(Order = 4)]
    MailAddress = 13,
    [Display(Order = 8)]
    RecoveryMail = 14,
    [Display(Order = 4)]
    SocialNetworks = 15,
    [Display(Order = 14)]
    Country = 16,
    [Display(Order = 3)]
    Tree = 17,
    [Display(Order = 6)]
    Praise = 18,
    [Display(Order = 11)]
    Languages = 19,
    [Display(Order = 5)]
    Birthday = 20,
    [Display(Order = 6)]
    HiringDate = 21,
    [Display(Order = 3)]
    Pronouns = 22
}
