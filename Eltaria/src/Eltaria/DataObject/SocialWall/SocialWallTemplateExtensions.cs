/*
 * Maps a social wall template to its view paths and display flags.
 */
using System;

namespace Eltaria.DataObject.SocialWall
{
    /// <summary>
    /// SocialWall template Enum Extension
    /// </summary>
    public static class SocialWallTemplateExtensions
    {
        /// <summary>
        /// Chemin du template
        /// </summary>
        /// <returns></returns>
        public static string GetTemplatePath(this SocialWallTemplate template)
        {
            // Widget is the only template with a path here; every other value throws an Exception
            // with the message "Configuration invalide".
            switch (template)
            {
                case SocialWallTemplate.Widget:
                    {
                        return "~/Views/SocialWall/Display/Slider.cshtml";
                    }
            }
            throw new Exception("Configuration invalide");
        }

        /// <summary>
        /// Chemin du template dans le public Website
        /// </summary>
        /// <returns></returns>
        public static string GetPublicWebSiteTemplatePath(this SocialWallTemplate template)
        {
            // The three Lightff variants share one path, and any template not listed falls back to
            // "Wall".
            switch (template)
            {
                case SocialWallTemplate.Lightff:
                case SocialWallTemplate.LightffColonne:
                case SocialWallTemplate.LightffIsotope:
                    return "Templates/LightFF/Wall";

                case SocialWallTemplate.Widget:
                    return "Templates/Widget/Slider";
                case SocialWallTemplate.EventWallSlider:
                    return "WallDiapo";
                default:
                    return "Wall";
            }
        }

        /// <summary>
        /// Are get feed resposne is Json
        /// </summary>
        /// <returns></returns>
        public static bool IsPostListGetResponseJson(this SocialWallTemplate template)
        {
            // This is the exact negation of IsWidget below, so a Widget feed response is not JSON
            // and every other template's is.
            return template != SocialWallTemplate.Widget;
        }
        

        public static bool IsWidget(this SocialWallTemplate template)
        {

            return template == SocialWallTemplate.Widget;
        }
    }
}
