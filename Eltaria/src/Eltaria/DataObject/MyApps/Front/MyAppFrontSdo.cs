/*
 * App entry for the front end: display text, web and mobile links, display options, a browser
 * flag, an IsFavorite flag and MedCode. Unlike MyAppCacheSdo it has a single MobileLink and no
 * culture, category or audience fields.
 */
using System;

namespace Eltaria.DataObject.MyApps.Front
{
    public class MyAppFrontSdo
    {
        public MyAppFrontSdo()
        {
        }

        public string Name { get; set; }
        public string Publisher { get; set; }
        public string Description { get; set; }
        public int Position { get; set; }
        public string WebLink { get; set; }

        public string MobileLink { get; set; }

        public Guid Id { get; set; }

        public MyAppDisplayOptionsSdo DisplayOptions { get; set; }

        public bool OpenInBrowser { get; set; }
        public bool IsFavorite { get; set; }
        public string MedCode { get; set; }
    }
}
