/*
 * Admin-side app record combining display text, per-platform links for web, mobile, iOS and
 * Huawei, an owning CopId, optional media, a State and the browser-opening flag;
 * CategoryMyAppListSdo wraps instances of it in its app list.
 */
using Eltaria.DataObject.MyApps.Enums;
using System;


namespace Eltaria.DataObject.MyApps.Admin
{
    public class MyAppSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Publisher { get; set; }
        public string Description { get; set; }
        public string CultureName { get; set; }
        public int Position { get; set; }
        public string WebLink { get; set; }
        public string MobileLink { get; set; }
        public string IosMobileLink { get; set; }
        public string HuaweiMobileLink { get; set; }
        public Guid CopId { get; set; }
        public string MedCode { get; set; }
        public Guid? MediaId { get; set; }
        public MyAppStateSdo State { get; set; }
        public bool OpenInBrowser { get; set; }
    }
}
