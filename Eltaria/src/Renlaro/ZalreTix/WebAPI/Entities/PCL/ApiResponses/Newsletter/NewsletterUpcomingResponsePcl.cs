/*
 * Returns the date of the upcoming newsletter and whether it is still being prepared.
 */
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.Newsletter;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Newsletter;

public class NewsletterUpcomingResponsePcl : ControllerResponsePcl
{
    public DateTime UpcomingDate { get; set; }
    public bool IsPreparing { get; set; }
}
