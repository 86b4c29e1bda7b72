/*
 * Pairs an executive id with UGC settings keyed by content type, so each type maps to at most one
 * settings object.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

namespace Renlaro.ZalreTix.WebAPI.Services.Entities.Ugc
{
    public class UgcExecutiveInfosSdo
    {
        public Guid ExecutiveId { get; set; }

        public Dictionary<CreateContentUgcTypeSdo, CreateContentUgcSettingsSdo> ExecutiveUgcSettings { get; set; }
    }
}
