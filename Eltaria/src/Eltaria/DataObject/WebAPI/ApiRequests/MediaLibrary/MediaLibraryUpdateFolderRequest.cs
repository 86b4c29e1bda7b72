using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Update one or multiple folder setting at once
    /// </summary>
    public class MediaLibraryUpdateFolderRequest
    {
        /// <summary>
        /// List of settings to update
        /// </summary>
        public IList<MediaLibFolderUpdateOneSettingRequest> Settings { get; set; }
        /// <summary>
        /// Other flags
        /// </summary>
        public bool? PropagatePermissions { get; set; }

        /// <summary>
        /// Check if setting is specified in the input 
        /// </summary>
        public bool HasSetting(MediaLibFolderSettingSdo name)
            => Settings?.FirstOrDefault(s => s.Name == name) != null;

        /// <summary>
        /// Every getter reads the first setting with the given name and ignores later duplicates. A
        /// null Settings gives null here.
        /// </summary>
        public string GetString(MediaLibFolderSettingSdo name)
            => Settings?.FirstOrDefault(it => it.Name == name)?.Value;

        public Guid? GetGuid(MediaLibFolderSettingSdo name)
            => Settings?.FirstOrDefault(it => it.Name == name)?.AsGuid();

        /// <summary>
        /// Returns false when the setting is missing or its value is neither true nor false.
        /// </summary>
        public bool GetBool(MediaLibFolderSettingSdo name)
            => Settings?.FirstOrDefault(it => it.Name == name)?.AsBool() ?? false;

        /// <summary>
        /// A missing setting gives default(T). A value that is present but cannot be parsed throws
        /// from AsEnum.
        /// </summary>
        public T GetEnum<T>(MediaLibFolderSettingSdo name)
            => Settings?.FirstOrDefault(it => it.Name == name) == null ? default : Settings.FirstOrDefault(it => it.Name == name).AsEnum<T>();
        /// <summary>
        /// Same rule as GetEnum: default(T) when missing, and a throw from AsJson on bad JSON.
        /// </summary>
        public T GetJson<T>(MediaLibFolderSettingSdo name)
            => Settings?.FirstOrDefault(it => it.Name == name) == null ? default : Settings.FirstOrDefault(it => it.Name == name).AsJson<T>();
    }
}
