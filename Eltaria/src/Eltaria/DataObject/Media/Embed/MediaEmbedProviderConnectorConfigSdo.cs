/*
 * Gives a flat view of an embed provider's connector settings: provider identity and display info,
 * capability and activation flags, the available media containers and the container ids chosen for
 * private and public use, and an account count. MediaLibVideoProviderSdo builds from its Provider
 * and Containers.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Media.Embed
{
    public class MediaEmbedProviderConnectorConfigSdo
    {
        public Guid MepId { get; set; }
        public EmbedMediaProviderSdo Provider { get; set; }
        public DisplayableProviderPropertiesSdo Infos { get; set; }
        public bool HasMediaContainers { get; set; }
        public bool HasMediaContainersForAdminForm { get; set; }
        public bool AdminCanEditConfig { get; set; }
        public bool IsActivated { get; set; }
        public bool CanBePrivateProvider { get; set; }
        public bool CanBePublicProvider { get; set; }
        /// <summary>
        /// MediaLibVideoProviderSdo clones these entries, so changes to its copies don't reach this
        /// sequence.
        /// </summary>
        public IEnumerable<MediaEmbedProviderMediaContainerSdo> Containers { get; set; }
        public string SelectedPrivateContainer { get; set; }
        public string SelectedPublicContainer { get; set; }
        public bool IsPrivateConfig { get; set; }
        public bool IsPublicConfig { get; set; }
        public bool IsLiveCreationEnabled { get; set; }
        public bool CanBeLiveProvider { get; set; }
        public int CountAccounts { get; set; }
    }
}
