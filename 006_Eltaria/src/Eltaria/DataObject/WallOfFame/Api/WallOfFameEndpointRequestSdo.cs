using System;

namespace Eltaria.DataObject.WallOfFame.Api
{
    /// <summary>
    /// What a wall of fame endpoint is asked for.
    /// </summary>
    public class WallOfFameEndpointRequestSdo
    {
        public Guid? GroupId { get; set; }
    }
}
