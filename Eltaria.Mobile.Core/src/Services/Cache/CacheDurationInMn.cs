/*
 * Cache durations expressed in minutes. Each value is a minute count; for example, Day is 24 × 60
 * = 1440 and Week is 7 × 1440 = 10080.
 */
using Newtonsoft.Json;
using Akavache;
using System.Reactive.Linq;
using Eltaria.DataObject.WebAPI.ApiRequests.GenericFeatureRequest;
using Microsoft.Extensions.Logging;

namespace Eltaria.Mobile.Core.Services.Cache
{
    public enum CacheDurationInMn
    {
        None = 0,
        One = 1,
        Five = 5,
        QuartH = 15,
        DemiH = 30,
        Hour = 60,
        QuartD = 360,
        MidDay = 720,
        Day = 1440,
        Month = 43800,
        Week = 10080,
        Year = 3679200
    }
}
