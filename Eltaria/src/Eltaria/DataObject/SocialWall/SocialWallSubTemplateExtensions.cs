namespace Eltaria.DataObject.SocialWall
{
    /// <summary>
    /// SocialWall Sub Template Enum Extension
    /// </summary>
    public static class SocialWallSubTemplateExtensions
    {
        /// <summary>
        /// Get URL/PATH to call PostTemplate for double render in server
        /// </summary>
        /// <param name="subTemplate"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        public static string GetPostTemplatePath(this SocialWallSubTemplate subTemplate, SocialWallTemplate template)
        {
            // Only Briravia has a post template. Every other sub-template gets an empty string,
            // whatever the template argument is.
            var prePath = "~/Views/PublicChannel/Templates/";
            if (subTemplate == SocialWallSubTemplate.Briravia)
            {
                return prePath + "LightFF/PostTemplates/Briravia.cshtml";
            }
            return "";
        }

        /// <summary>
        /// Get BundleJS for the sub template.
        /// </summary>
        /// <param name="subTemplate"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        public static string GetJsBundleName(this SocialWallSubTemplate subTemplate, SocialWallTemplate template)
        {
            // The bundle depends only on the template, not on the sub-template. The three Lightff
            // variants each have their own bundle, and every other template returns an empty
            // string.
            switch (template)
            {
                case SocialWallTemplate.Lightff:
                    {
                        return "~/bundles/templates/lightff";
                    }
                case SocialWallTemplate.LightffColonne:
                    {
                        return "~/bundles/templates/lightffcolonne";
                    }
                case SocialWallTemplate.LightffIsotope:
                    {
                        return "~/bundles/templates/lightffisotope";
                    }
            }
            return "";
        }

        /// <summary>
        /// Get BundleCss for the sub template..
        /// </summary>
        /// <param name="subTemplate"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        public static string GetCssBundleName(this SocialWallSubTemplate subTemplate, SocialWallTemplate template)
        {
            // This mirrors GetJsBundleName: one stylesheet bundle per Lightff variant, and an
            // empty string for any other template.
            switch (template)
            {
                case SocialWallTemplate.Lightff:
                    {
                        return "~/Content/tpl-lightff";
                    }
                case SocialWallTemplate.LightffColonne:
                    {
                        return "~/Content/tpl-lightffcolonne";
                    }
                case SocialWallTemplate.LightffIsotope:
                    {
                        return "~/Content/tpl-lightffisotope";
                    }
            }
            return "";
        }
    }
}
