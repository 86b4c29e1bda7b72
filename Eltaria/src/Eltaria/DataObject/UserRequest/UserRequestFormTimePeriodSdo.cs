/*
 * Time periods offered on a user request form. Display Order differs from the stored value:
 * Minutes_30 (value 1) comes first with Order 0, while Hours_24 (value 0) has Order 8, between
 * Hours_12 and Hours_48.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.UserRequest;

public enum UserRequestFormTimePeriodSdo
{
    [Display(Order = 8)]
    Hours_24 = 0,
    [Display(Order = 0)]
    Minutes_30 = 1,
    [Display(Order = 1)]
    Hours_1 = 2,
    [Display(Order = 2)]
    Hours_2 = 3,
    [Display(Order = 3)]
    Hours_3 = 4,
    [Display(Order = 4)]
    Hours_4 = 5,
    [Display(Order = 5)]
    Hours_5 = 6,
    [Display(Order = 6)]
    Hours_6 = 7,
    [Display(Order = 7)]
    Hours_12 = 8,   
    [Display(Order = 9)]
    Hours_48 = 9,    
    [Display(Order = 10)]
    Hours_96 = 10,  
}
