/*
 * Collects per-platform settings for one AppId: separate groups of name, package or bundle, app
 * center and deep-link strings for iOS, Android and Huawei, plus Facebook, WeChat, notification
 * hub and root strings. Two nested types hold a color as three doubles and per-language store
 * texts, and StoreDescriptions stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Mobile
{
    public class MobileTransformerConfig
    {
        public Guid AppId { get; set; }
        public string IosAppName { get; set; }
        public string IosBundleName { get; set; }
        public string IosAppleId { get; set; }
        public string IosGroupName { get; set; }
        public string IosAppCenter { get; set; }
        public string IosDeepLink { get; set; }
        /// <summary>
        /// Stays null unless assigned; its R, G and B are doubles with no range enforced here.
        /// </summary>
        public IosIColor IosSplashColor { get; set; }
        public bool IosUseSafariAuth { get; set; }

        public string AndroidAppName { get; set; }
        public string AndroidPackageName { get; set; }
        public string AndroidAppCenter { get; set; }
        public string AndroidDeepLink { get; set; }

        public string HuaweiAppName { get; set; }
        public string HuaweiPackageName { get; set; }
        public string HuaweiAppCenter { get; set; }
        public string HuaweiDeepLink { get; set; }
        public string HuaweiAppId { get; set; }

        public string FacebookAppId { get; set; }
        public string FacebookClientToken { get; set; }

        public string WechatAppid { get; set; }

        public string NotificationHubName { get; set; }
        public string NotificationHubString { get; set; }

        public string EltariaAppRoot { get; set; }
        public string EltariaHubRoot { get; set; }

        public List<StoreDescription> StoreDescriptions { get; set; }

        /// <summary>
        /// A plain triple of doubles; nothing here clamps or normalizes the values.
        /// </summary>
        public class IosIColor
        {
            public double R { get; set; }
            public double G { get; set; }
            public double B { get; set; }
        }

        /// <summary>
        /// One entry per Language string; nothing here stops two entries sharing a Language, and
        /// every text field, URLs included, is an unchecked string.
        /// </summary>
        public class StoreDescription
        {
            public string Language { get; set; }
            public string AppSubtitle { get; set; }
            public string ShortDescription { get; set; }
            public string LongDescription { get; set; }
            public string PrivacyUrl { get; set; }
            public string SupportUrl { get; set; }
            public string MarketingUrl { get; set; }
            public string Keywords { get; set; }
        }
    }
}
