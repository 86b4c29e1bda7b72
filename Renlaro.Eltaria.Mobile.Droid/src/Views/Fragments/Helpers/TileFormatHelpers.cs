/*
 * Styles post tiles: it builds GradientDrawable backgrounds for campaign headers and borders,
 * applies category tag colors, and sizes an image against a center view. The campaign methods
 * share one color rule. Double and Triple types take fixed theme colors, and any other type uses a
 * non-blank colorHeader, or else the theme default. Every color string goes through
 * Color.ParseColor, so it must be in a format that method accepts. The campaign and category
 * methods return without changes when given a null view.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Helpers
{
    class TileFormatHelpers
    {
        /// <summary>
        /// Apply campaign color on given view
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="campaignType">Campaign type.</param>
        /// <param name="colorHeader">Color header.</param>
        public static void GetCampaignLayout(View view, TypeCampaignSdo campaignType, string colorHeader, bool roundedShape = false)
        {
            if (view == null)
            {
                return;
            }

            // A new drawable is built on each call and replaces the view's background at the end.
            var shape = new GradientDrawable(); 
            if (roundedShape)
            {
                // Pill shape: all four corners get a radius of 45 px.
                shape.SetCornerRadius(45);
            }
            else
            {
                // Radii come as x/y pairs for top-left, top-right, bottom-right and bottom-left,
                // so only the bottom-right corner is rounded, by 20 px.
                shape.SetCornerRadii(new float[] { 0, 0, 0, 0, 20, 20, 0, 0 });
            }
            
            switch (campaignType)
            {
                //Double campaign.
                case TypeCampaignSdo.Double:
                    shape.SetColor(Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorDouble));
                    break;
                //Triple campaign.
                case TypeCampaignSdo.Triple:
                    shape.SetColor(Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorTriple));
                    break;
                //Other campaign.
                default:
                    //Custom campaign.
                    if (!string.IsNullOrWhiteSpace(colorHeader) && !string.IsNullOrEmpty(colorHeader))
                    {
                        shape.SetColor(Android.Graphics.Color.ParseColor(colorHeader));
                    }
                    //Default campaign.
                    else
                    {
                        shape.SetColor(Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorDefault));
                    }
                    break;
            }

            view.Background = shape;
        }

        /// <summary>
        /// Apply campaign border on given view.
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="campaignType">Campaign type.</param>
        /// <param name="colorHeader">Color header.</param>
        public static void GetCampaignBorder(View view, TypeCampaignSdo campaignType, string colorHeader)
        {
            if (view == null)
            {
                return;
            }

            var shape = new GradientDrawable();
            // All corners are rounded by 20 px; no fill color is set, so only the 10 px stroke
            // below is drawn.
            shape.SetCornerRadius(20);

            switch (campaignType)
            {
                //Double campaign.
                case TypeCampaignSdo.Double:
                    shape.SetStroke(10, Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorDouble));
                    break;
                //Triple campaign.
                case TypeCampaignSdo.Triple:
                    shape.SetStroke(10, Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorTriple));
                    break;
                //Other campaign.
                default:
                    //Custom campaign.
                    if (!string.IsNullOrWhiteSpace(colorHeader) && !string.IsNullOrEmpty(colorHeader))
                    {
                        shape.SetStroke(10, Android.Graphics.Color.ParseColor(colorHeader));
                    }
                    //Default campaign.
                    else
                    {

                        shape.SetStroke(10, Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorDefault));
                    }
                    break;
            }

            view.Background = shape;
        }

        /// <summary>
        /// Apply category color background on given layout.
        /// </summary>
        /// <param name="layout">Layout</param>
        /// <param name="element">Category to apply.</param>
        public static void GetCategoryLayout(View layout, TagElementViewModel element)
        {
            if (element == null || layout == null)
            {
                return;
            }

            // Category elements pass the category's background color and light-display flag; other
            // elements pass no color and false, so ThemeHelper applies its own fallback.
            if (element.IsCategory)
            {
                var category = element.Category;
                ThemeHelper.FormatViewTagElement(layout, category.BgColor, category.IsLightDisplay);
            }
            else
            {
                ThemeHelper.FormatViewTagElement(layout, null, false);
            }

        }

        /// <summary>
        /// Get campaign color (according to type).
        /// </summary>
        /// <param name="campaignType">Campaign type.</param>
        /// <param name="colorHeader">Color header.</param>
        /// <returns>Campaign color.</returns>
        public static Android.Graphics.Color GetCampaignColor(TypeCampaignSdo campaignType, string colorHeader)
        {
            // Applies the same color rule as the two drawable methods, but returns the color
            // instead of applying it.
            switch (campaignType)
            {
                //Double campaign.
                case TypeCampaignSdo.Double:
                    return Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorDouble);
                //Triple campaign.
                case TypeCampaignSdo.Triple:
                    return Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorTriple);
                //Other campaign.
                default:
                    //Custom campaign.
                    if (!string.IsNullOrWhiteSpace(colorHeader) && !string.IsNullOrEmpty(colorHeader))
                    {
                        return Android.Graphics.Color.ParseColor(colorHeader);
                    }
                    //Default campaign.
                    else
                    {
                        return Android.Graphics.Color.ParseColor(ThemeService.Instance.CampaignHexColorDefault);
                    }
            }
        }

        /// <summary>
        /// Sizes imageView from the current Y positions, against either the item's bottom or the
        /// vertical center of centerView, so both views must already be laid out and measured.
        /// </summary>
        public static void SetImageHeightToCenterView(View imageView, View centerView, int bitmapHeight, int itemViewHeight)
        {
            // If the image would run past the item, for example Y 150 plus a bitmap of 80 gives
            // 230, which exceeds an item of 200, its height is capped at 200.
            if ((imageView.GetY() + bitmapHeight) > itemViewHeight)
            {
                imageView.LayoutParameters.Height = itemViewHeight;
            }
            else
            {
                // MeasuredHeight / 2 is integer division: Y 100 with a height of 41 gives 100 + 20
                // = 120.
                var yCenter = (centerView.GetY() + (centerView.MeasuredHeight / 2));
                // An image that ends above that line, for example Y 10 plus a bitmap of 50 gives
                // 60, below 120, gets height 120 (truncated to int); otherwise the height is left
                // as it was.
                if ((imageView.GetY() + bitmapHeight) < yCenter)
                {
                    imageView.LayoutParameters.Height = (int)yCenter;
                }
            }
        }
    }
}
