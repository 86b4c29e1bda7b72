/*
 * Abstract base for moblock configuration data, read and written as JSON through a custom
 * converter.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using System;

namespace Eltaria.DataObject.Moblock.Config
{
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public abstract class MoblockConfigSdo
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public int Position { get; set; }
        /// <summary>
        /// Get-only and Other unless a subclass overrides it.
        /// </summary>
        public virtual MoblockTypeSdo Type { get; } = MoblockTypeSdo.Other;
    }
}
